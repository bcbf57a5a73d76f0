/*
 * Scene-pool component that holds a GachaType value for an entity.
 */
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Client {
    
    [Scene]
    public class GachaBuyComponent : IComponent {
        public GachaType type;
    }
}
