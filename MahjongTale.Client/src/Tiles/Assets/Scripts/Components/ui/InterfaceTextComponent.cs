/*
 * Scene-pool component that links an entity to a Unity UI Text element.
 */
using Entitas;
using UnityEngine.UI;
using Mahjong.Shared;

namespace Mahjong.Client {

    [Scene]
    public class InterfaceTextComponent : IComponent {
        
        public Text text;
    }
}
