/*
 * Single-entity scene-pool component holding an integer count of elapsed seconds; nothing here
 * advances it or guards it against overflow.
 */
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace Assets.Scripts.SharedScripts.Components {

    [Scene]
    [SingleEntity]
    [PersistentAttribute]
    public class SecondsElapsedComponent : IComponent {

        public int ElapsedSeconds;
    }
}
