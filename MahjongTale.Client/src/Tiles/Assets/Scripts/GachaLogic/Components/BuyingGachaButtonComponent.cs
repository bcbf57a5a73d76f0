/*
 * Scene-pool component that attaches an IBuyingGachaButton reference to an entity.
 */
using Entitas;

namespace Mahjong.Client {

    [Scene]
    public class BuyingGachaButtonComponent : IComponent {

        public IBuyingGachaButton button;
    }
}
