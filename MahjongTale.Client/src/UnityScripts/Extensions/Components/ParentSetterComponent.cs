/*
 * Scene-pool component that holds a Unity Transform reference for the parent.
 */
using Entitas;
using UnityEngine;
using Mahjong.Shared;

namespace Mahjong.Client {

    [Scene]
    public class ParentSetterComponent : IComponent {
        public Transform parent;
    }
}
