/*
 * Empty marker component in the scene pool, also marked with PersistentAttribute.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Server {

	[PersistentAttribute]
	[Scene]
	public class PreparingToStartGame : IComponent { }
}
