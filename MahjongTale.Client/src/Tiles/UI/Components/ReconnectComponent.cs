/*
 * Empty marker component that is single-entity, in the scene pool, and marked persistent.
 */
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace Mahjong.Client {

    [PersistentAttribute]
    [SingleEntity]
    [Scene]
    public class ReconnectComponent : IComponent {

    }
}
