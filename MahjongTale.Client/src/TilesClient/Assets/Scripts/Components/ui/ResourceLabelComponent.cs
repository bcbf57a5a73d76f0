/*
 * Scene-pool component pairing a ResourceType value with a float animation time.
 */
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Client {
	
    [Scene]
    public class ResourceLabelComponent : IComponent {
        
        public ResourceType type;
        public float animationTime;
    }
}
