/*
 * Single-entity component that holds one Blueprints object from Entitas Unity serialization.
 */
using Entitas.Unity.Serialization.Blueprints;
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace Mahjong.Client {

    [SingleEntity]
    [PersistentAttribute]
    public class BlueprintsComponent : IComponent {
        
        public Blueprints blueprints;
    }
}
