/*
 * Empty persistent-pool flag for the energy timer; it holds no time value of its own.
 */
using Entitas;

namespace MahjongTaleClient.Components.Gamestate {

	[PersistentAttribute]
	public class EnergyTimerComponent : IComponent { }
}
