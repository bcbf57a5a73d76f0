/*
 * Scene-pool component that wraps one PlayableSequence reference so systems can find it on an
 * entity.
 */
using Entitas;
using MahjongTaleClient.UnityScripts.Tools.Sequences;
using Mahjong.Shared;

namespace Assets.Scripts.SharedScripts.Components {

    [Scene]
    public class PlayableSequenceComponent : IComponent {
        public PlayableSequence PlayableSequence;
    }
}
