/*
 * Empty scene-pool flag, PowerUpsUsedDuringMission, that holds no count of its own.
 */
using Entitas;

namespace MahjongTaleClient.SharedScripts.Components.Gamestate.PowerUps {

	[Scene]
	public class PowerUpsUsedDuringMissionComponent : IComponent { }
}
