/*
 * Persistent-pool component wrapping one UseInGameRecoveryMessage.
 */
using Entitas;
using MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps;

namespace SharedScripts.Components.Network.Messages.Recovery {

	[PersistentAttribute]
	public class UseInGameRecoveryMessageComponent : IComponent {
		public UseInGameRecoveryMessage message;
	}
}
