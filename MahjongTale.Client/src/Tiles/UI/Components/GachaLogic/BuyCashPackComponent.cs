/*
 * Component with no pool attribute holding one integer PackId.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

    [PersistentAttribute]
    public class BuyCashPackComponent : IComponent {
        
        public int PackId;
    }
}
