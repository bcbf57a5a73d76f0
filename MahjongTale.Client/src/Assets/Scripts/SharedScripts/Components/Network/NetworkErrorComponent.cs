using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;
using Pelsara.NetMessage;

namespace MahjongTaleClient.SharedScripts.Components.Network {
    [Scene]
    [SingleEntity]
    [PersistentAttribute]
    public class NetworkErrorComponent : IComponent {}
}
