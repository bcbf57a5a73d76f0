/*
 * Animation-related scene-pool components; none has fields, so Entitas generates each as a flag an
 * entity either has or lacks.
 */
using Entitas;

namespace Mahjong.Client {

	[Scene]
	public class AnimatingComponent : IComponent { }

	[Scene]
	public class AnimationComponent : IComponent { }

	[Scene]
	public class AnimationSequenceComponent : IComponent { }

	[Scene]
	public class DelayedCallComponent : IComponent { }

	[Scene]
	public class FireGoneAnimatingComponent : IComponent { }

	[Scene]
	public class GameStartingAnimationComponent : IComponent { }

	[Scene]
	public class PlaneStartingAnimationComponent : IComponent { }

	[Scene]
	public class WispParticlesComponent : IComponent { }
}
