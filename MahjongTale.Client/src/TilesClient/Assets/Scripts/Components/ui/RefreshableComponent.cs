/*
 * Scene-pool component that attaches an IRefreshable object to an entity.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {
	
	[Scene]
	public class RefreshableComponent : IComponent {
		
		public IRefreshable refreshableObject;
	}
}
