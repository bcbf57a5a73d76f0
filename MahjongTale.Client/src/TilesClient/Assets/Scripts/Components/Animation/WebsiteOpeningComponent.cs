/*
 * Component with no pool attribute carrying one url string, which is not validated here.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

    [PersistentAttribute]
    public class WebsiteOpeningComponent : IComponent {
        public string url;
    }
}
