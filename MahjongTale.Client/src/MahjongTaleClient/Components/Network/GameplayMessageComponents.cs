/*
 * Persistent-pool holders for gameplay network messages. PayoutMissionResult, which is also tagged
 * for the scene pool, and UseInGamePowerUp each wrap a received message object, while
 * IllegalPowerUpUseMessage is an empty flag.
 */
using Entitas;
using MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps;
using MahjongTaleLogic.Communication.Messages.Gamestate.Progress;

namespace MahjongTaleClient.SharedScripts.Components.Network.Messages.Gameplay {

	[PersistentAttribute]
	public class IllegalPowerUpUseMessageComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class PayoutMissionResultComponent : IComponent {
		public PayoutMissionResultMessage message;
	}

	[PersistentAttribute]
	public class UseInGamePowerUpMessageComponent : IComponent {
		public UseInGamePowerUpMessage message;
	}
}
