/*
 * Persistent-pool components through which network messages reach the systems. Those with a
 * message field carry the received message object; the others are flags with no payload.
 * UseInGamePowerUpMessageProcessingSystem shows the path such a component takes: a reactive system
 * on the persistent pool picks up each entity that gains it, reads
 * entity.useInGamePowerUpMessage.message, acts on it, and destroys the entity when done, so each
 * message is handled once.
 */
using Entitas;
using MahjongTaleLogic.Communication.Messages.Gamestate.Connection;
using MahjongTaleLogic.Communication.Messages.Gamestate.Content;
using MahjongTaleLogic.Communication.Messages.Gamestate.Shop;

namespace Mahjong.Client {

	/// <summary>
	/// No field: only the presence of the component tells the systems that this message arrived.
	/// </summary>
	[PersistentAttribute]
	public class BoardEffectInfoMessageComponent : IComponent { }

	[PersistentAttribute]
	public class BombAcceptMessageComponent : IComponent { }

	[PersistentAttribute]
	public class ClientRedirectRequiredMessageComponent : IComponent {
		/// <summary>
		/// Holds the whole received message, so its handler reads every detail from this one field.
		/// </summary>
		public ClientRedirectRequiredMessage message;
	}

	[PersistentAttribute]
	public class ClientUpgradeRequiredMessageComponent : IComponent {
		public ClientUpgradeRequiredMessage message;
	}

	[PersistentAttribute]
	public class CompleteGachaPurchaseMessageComponent : IComponent {
		public CompleteGachaPurchaseMessage message;
	}

	[PersistentAttribute]
	public class ConfirmCollectionItemUnlockedMessageComponent : IComponent {
		public ConfirmCollectionItemUnlockedMessage message;
	}

	[PersistentAttribute]
	public class ConfirmTransactionCompletedMessageComponent : IComponent {
		public ConfirmTransactionCompletedMessage message;
	}

	[PersistentAttribute]
	public class DailyBonusMessageComponent : IComponent { }

	[PersistentAttribute]
	public class GachaRewardMessageComponent : IComponent {
		public GachaRewardMessage message;
	}

	[PersistentAttribute]
	public class GameJoinAcceptMessageComponent : IComponent { }

	[PersistentAttribute]
	public class GameJoinRequestMessageComponent : IComponent { }

	[PersistentAttribute]
	public class GameJoinUpdateMessageComponent : IComponent { }

	[PersistentAttribute]
	public class GameTypeSynchronizeMessageComponent : IComponent { }

	[PersistentAttribute]
	public class HintAcceptMessageComponent : IComponent { }

	[PersistentAttribute]
	public class InitializationStartedMessageComponent : IComponent {
		public InitializationStartedMessage message;
	}

	/// <summary>
	/// Both this request and the logout response below are bare flags with no message object.
	/// </summary>
	[PersistentAttribute]
	public class LogoutRequestMessageComponent : IComponent { }

	[PersistentAttribute]
	public class LogoutResponseMessageComponent : IComponent { }

	[PersistentAttribute]
	public class NewBoardMessageComponent : IComponent { }

	[PersistentAttribute]
	public class ProfileUpdateMessageComponent : IComponent {
		public ProfileUpdateMessage message;
	}

	[PersistentAttribute]
	public class ReshuffleDataMessageComponent : IComponent { }

	[PersistentAttribute]
	public class RestoreGameStateMessageComponent : IComponent { }

	[PersistentAttribute]
	public class ReverseMoveMessageComponent : IComponent { }

	[PersistentAttribute]
	public class SetCollectionsPricesMessageComponent : IComponent {
		public SetCollectionsPricesMessage message;
	}

	[PersistentAttribute]
	public class SettingAvatarMessageComponent : IComponent { }

	/// <summary>
	/// The message object is held as received; anything taken from it is up to its handler.
	/// </summary>
	[PersistentAttribute]
	public class ShopConfigurationMessageComponent : IComponent {
		public ShopConfigurationMessage message;
	}

	[PersistentAttribute]
	public class ShowBuyResourcesMessageComponent : IComponent { }

	[PersistentAttribute]
	public class StartGameMessageComponent : IComponent { }

	[PersistentAttribute]
	public class SynchronizeServerTimeMessageComponent : IComponent {
		public SynchronizeServerTimeMessage message;
	}

	[PersistentAttribute]
	public class TornadoEffectMessageComponent : IComponent { }

	/// <summary>
	/// The request is a bare flag, while the response below carries the TranslationsUpdateResponse
	/// object.
	/// </summary>
	[PersistentAttribute]
	public class TranslationsUpdateRequestComponent : IComponent { }

	[PersistentAttribute]
	public class TranslationsUpdateResponseComponent : IComponent {
		public TranslationsUpdateResponse message;
	}
}
