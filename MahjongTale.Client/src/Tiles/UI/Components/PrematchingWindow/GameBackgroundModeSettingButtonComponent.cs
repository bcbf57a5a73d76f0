/*
 * Scene-pool component pairing an IChoosable button with a flag that marks the custom background
 * setter.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

    [Scene]
    public class GameBackgroundModeSettingButtonComponent : IComponent {
        
        public bool isCustomBackgroundSetter;
        public IChoosable button;
    }
}
