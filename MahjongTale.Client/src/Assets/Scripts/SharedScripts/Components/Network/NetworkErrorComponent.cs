/*
 * Data-free marker component in the scene pool, marked SingleEntity so at most one entity carries
 * it.
 */
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace MahjongTaleClient.SharedScripts.Components.Network {
    [Scene]
    [SingleEntity]
    [PersistentAttribute]
    public class NetworkErrorComponent : IComponent {}
}
