/*
 * Persistent-pool components that each wrap one shop message, for a power-up pack that was either
 * bought or claimed.
 */
using Entitas;
using MahjongTaleLogic.Communication.Messages.Gamestate.Shop;

namespace SharedScripts.Components.Network.Messages.ShopMessages {

	[PersistentAttribute]
	public class PowerUpsPackBoughtMessageComponent : IComponent {
		public PowerUpPackBoughtMessage message;
	}

	[PersistentAttribute]
	public class PowerUpsPackClaimedMessageComponent : IComponent {
		public PowerUpPackClaimedMessage message;
	}
}
