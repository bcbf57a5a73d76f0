/*
 * A single empty scene-pool flag, ForceUse, recorded only by its presence on an entity.
 */
using Entitas;

namespace Assets.Scripts.SharedScripts.Components.Gameplay.PowerUps {

	[Scene]
	public class ForceUseComponent : IComponent { }
}
