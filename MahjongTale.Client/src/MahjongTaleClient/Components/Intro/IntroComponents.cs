/*
 * Intro flags: IntroAnimator is tagged for both pools, while PlayingIntroLevel is tagged for the
 * persistent pool only.
 */
using Entitas;

namespace MahjongTaleClient.Components.Intro {

	[PersistentAttribute]
	[Scene]
	public class IntroAnimatorComponent : IComponent { }

	[PersistentAttribute]
	public class PlayingIntroLevelComponent : IComponent { }
}
