/*
 * Persistent-pool components for server messages. Five of them wrap a received message object:
 * ConfirmResourceExchange, DownloadAssetBundles, InventoryUpdate, LoadClientMission and
 * PlayersCollections. All the others are empty flags for requests and acceptances of power-ups,
 * emoticons, gacha and game actions, and they carry no payload. Every class in this file is tagged
 * [PersistentAttribute] only.
 */
using Entitas;
using MahjongTaleLogic.Communication.Messages.Gameplay.Debug;
using MahjongTaleLogic.Communication.Messages.Gamestate.Content;
using MahjongTaleLogic.Communication.Messages.Gamestate.Shop;

namespace Mahjong.Server {

	[PersistentAttribute]
	public class AutoCollectAcceptMessageComponent : IComponent { }

	[PersistentAttribute]
	public class AutoCollectRequestMessageComponent : IComponent { }

	[PersistentAttribute]
	public class BombRequestMessageComponent : IComponent { }

	[PersistentAttribute]
	public class ClaimGachaMessageComponent : IComponent { }

	[PersistentAttribute]
	public class ClearBoardRequestMessageComponent : IComponent { }

	[PersistentAttribute]
	public class ClearingFireEffectMessageComponent : IComponent { }

	[PersistentAttribute]
	public class CollectGachaMessageComponent : IComponent { }

	/// <summary>
	/// Holds the received ConfirmResourceExchangeMessage itself, so readers can reach its contents
	/// through this field.
	/// </summary>
	[PersistentAttribute]
	public class ConfirmResourceExchangeMessageComponent : IComponent {
		public ConfirmResourceExchangeMessage message;
	}

	/// <summary>
	/// Holds one DownloadAssetBundlesMessage for asset bundle download handling.
	/// </summary>
	[PersistentAttribute]
	public class DownloadAssetBundlesMessageComponent : IComponent {
		public DownloadAssetBundlesMessage message;
	}

	[PersistentAttribute]
	public class EmoticonReceiveMessageComponent : IComponent { }

	[PersistentAttribute]
	public class EmoticonSendMessageComponent : IComponent { }

	[PersistentAttribute]
	public class FireSendAcceptMessageComponent : IComponent { }

	[PersistentAttribute]
	public class FireSendRequestMessageComponent : IComponent { }

	[PersistentAttribute]
	public class GameModesInfoMessageComponent : IComponent { }

	[PersistentAttribute]
	public class HintRequestMessageComponent : IComponent { }

	/// <summary>
	/// Holds the InventoryUpdateMessage that was received.
	/// </summary>
	[PersistentAttribute]
	public class InventoryUpdateMessageComponent : IComponent {
		public InventoryUpdateMessage message;
	}

	/// <summary>
	/// Holds the LoadClientMissionMessage that was received.
	/// </summary>
	[PersistentAttribute]
	public class LoadClientMissionMessageComponent : IComponent {
		public LoadClientMissionMessage message;
	}

	[PersistentAttribute]
	public class OpenPrematchingMessageComponent : IComponent { }

	/// <summary>
	/// Holds the PlayersCollectionsMessage that was received.
	/// </summary>
	[PersistentAttribute]
	public class PlayersCollectionsMessageComponent : IComponent {
		public PlayersCollectionsMessage message;
	}

	[PersistentAttribute]
	public class PowerUpSlotTypeChangeMessageComponent : IComponent { }

	/// <summary>
	/// Empty flag: the entity's only information is that a quit-game message is present.
	/// </summary>
	[PersistentAttribute]
	public class QuitGameMessageComponent : IComponent { }

	[PersistentAttribute]
	public class ReshuffleRequestMessageComponent : IComponent { }

	[PersistentAttribute]
	public class SettingFireEffectMessageComponent : IComponent { }

	[PersistentAttribute]
	public class StainReceiveMessageComponent : IComponent { }

	[PersistentAttribute]
	public class StainSendAcceptMessageComponent : IComponent { }

	[PersistentAttribute]
	public class StainSendRequestMessageComponent : IComponent { }

	[PersistentAttribute]
	public class TornadoSendAcceptMessageComponent : IComponent { }

	/// <summary>
	/// Request and accept are separate flags here, as they are for fire and stain, so one entity
	/// can carry either stage.
	/// </summary>
	[PersistentAttribute]
	public class TornadoSendRequestMessageComponent : IComponent { }
}
