/*
 * Data-free component with no pool attribute; its meaning comes only from its presence.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Server {

	[PersistentAttribute]
	public class ToQuitGameComponent : IComponent { }
}
