/*
 * Scene-pool component that attaches an IActivatable object to an entity.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

	[Scene]
	public class ActivatableComponent : IComponent {

		public IActivatable activatableObject;
	}
}
