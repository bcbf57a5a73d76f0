/*
 * Scene-pool component that attaches an IPrematchingWindow reference to an entity.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

    [Scene]
    public class PrematchingWindowComponent : IComponent {
        public IPrematchingWindow window;
    }
}
