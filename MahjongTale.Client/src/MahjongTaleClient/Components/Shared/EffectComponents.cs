/*
 * Board effect flags. Most are tagged for both pools, while ReshuffleUsed is tagged for the scene
 * pool only. All of them are empty, so each one only marks an entity.
 */
using Entitas;

namespace Mahjong.Shared {

	[PersistentAttribute]
	[Scene]
	public class AutoCollectComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class FireEffectComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class InFireComponent : IComponent { }

	[Scene]
	public class ReshuffleUsedComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class StainEffectComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class TornadoEffectComponent : IComponent { }
}
