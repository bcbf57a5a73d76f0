/*
 * Persistent-pool component wrapping one PlayerPowerUpsMigrationMessage.
 */
using Entitas;
using MahjongTaleLogic.Communication.Messages.Gamestate.Content;

namespace SharedScripts.Components.Network.Messages.PowerUpMessages {

	[PersistentAttribute]
	public class PlayerPowerUpsMigrationMessageComponent : IComponent {
		public PlayerPowerUpsMigrationMessage message;
	}
}
