/*
 * Component with no pool attribute that holds one IServerNetworkManager reference.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Server {

    [PersistentAttribute]
    public class ServerNetworkManagerComponent : IComponent {
        public IServerNetworkManager manager;
    }
}
