/*
 * Two empty scene-pool flags for power-up play, PendingTriggeredPowerUps and UsingOnMyself.
 */
using Entitas;

namespace MahjongTaleClient.SharedScripts.Components.Gameplay.PowerUps {

	[Scene]
	public class PendingTriggeredPowerUpsComponent : IComponent { }

	[Scene]
	public class UsingOnMyselfComponent : IComponent { }
}
