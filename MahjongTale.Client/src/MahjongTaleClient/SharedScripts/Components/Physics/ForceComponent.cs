/*
 * Scene-pool component holding a Unity Vector2 value; nothing here applies it to any body.
 */
using Entitas;
using UnityEngine;

namespace MahjongTaleClient.Components.Physics {

    [Scene]
    public class ForceComponent : IComponent {
        public Vector2 Value;
    }
}
