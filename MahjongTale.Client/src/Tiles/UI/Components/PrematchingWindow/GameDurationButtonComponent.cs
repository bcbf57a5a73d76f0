/*
 * Scene-pool component linking a GameDuration value to its IGameDurationButton.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

    [Scene]
    public class GameDurationButtonComponent : IComponent {

        public GameDuration duration;
        public IGameDurationButton button;
    }
}
