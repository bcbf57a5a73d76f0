/*
 * Empty persistent-pool flag for a spot progress animation that is still pending.
 */
using Entitas;

namespace SharedScripts.Components.Lobby {

	[PersistentAttribute]
	public class PendingSpotProgressAnimationComponent : IComponent { }
}
