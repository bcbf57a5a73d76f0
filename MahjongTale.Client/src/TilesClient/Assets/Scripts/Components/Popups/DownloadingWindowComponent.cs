/*
 * Empty marker component that is in the scene pool and single-entity.
 */
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace Mahjong.Client {

    [SingleEntity]
    [Scene]
    public class DownloadingWindowComponent : IComponent { }
}
