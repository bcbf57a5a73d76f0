/*
 * Flag components for power-up play, all empty and all tagged [Scene]. An entity records one of
 * these facts only by carrying the component, for example a tile carrying DestroyedByBomb or an
 * entity carrying TornadoUsed.
 */
using Entitas;

namespace Mahjong.Client {

	/// <summary>
	/// [Scene] puts the component in the scene pool, the pool that the helpers in this document
	/// query through Pools.scene.
	/// </summary>
	[Scene]
	public class AutoCollectUsedComponent : IComponent { }

	[Scene]
	public class BombUsedComponent : IComponent { }

	[Scene]
	public class DestroyedByBombComponent : IComponent { }

	[Scene]
	public class FireUsedComponent : IComponent { }

	[Scene]
	public class HintRulesComponent : IComponent { }

	[Scene]
	public class HintUsedComponent : IComponent { }

	[Scene]
	public class InBombExplosionComponent : IComponent { }

	[Scene]
	public class InTornadoVortexComponent : IComponent { }

	[Scene]
	public class LastHintActionTimeComponent : IComponent { }

	[Scene]
	public class OnDoneTornadoAnimationComponent : IComponent { }

	[Scene]
	public class PowerUpUsedComponent : IComponent { }

	[Scene]
	public class ReshufflingComponent : IComponent { }

	[Scene]
	public class ResourceUsedComponent : IComponent { }

	[Scene]
	public class ShowingPowerUpPayAnimationComponent : IComponent { }

	[Scene]
	public class StainComponent : IComponent { }

	[Scene]
	public class StainUsedComponent : IComponent { }

	[Scene]
	public class TornadoAnimationEffectRulesComponent : IComponent { }

	[Scene]
	public class TornadoObjectComponent : IComponent { }

	[Scene]
	public class TornadoUsedComponent : IComponent { }
}
