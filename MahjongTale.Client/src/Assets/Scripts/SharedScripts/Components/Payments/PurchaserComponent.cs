/*
 * Entitas component holding one IPurchaser reference; it has no pool attribute and no behaviour.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

    [PersistentAttribute]
    public class PurchaserComponent : IComponent {
        public IPurchaser purchaser;
    }
}
