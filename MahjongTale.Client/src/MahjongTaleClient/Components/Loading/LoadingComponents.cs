/*
 * Empty persistent-pool flag set while the login progress is finishing.
 */
using Entitas;

namespace MahjongTaleClient.Components.Loading {

	[PersistentAttribute]
	public class FinishingLoginProgressComponent : IComponent { }
}
