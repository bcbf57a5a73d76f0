/*
 * Player data components. Most are tagged for the persistent pool only. CurrentPlayer,
 * CurrentRoom, CurrentTileSymbolType, Experience and PlayerId are tagged for both pools.
 * AppDetails and NicknameSettings are also [Serializable]. AppDetails and PowerUpsInventory are
 * single-entity. The dictionaries are not created here, so they stay null until assigned.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Client;
using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Shared {

	[PersistentAttribute]
	public class AnalyticsSettingsComponent : IComponent { }

	/// <summary>
	/// [SingleEntity] means at most one entity in the pool should carry the app details.
	/// </summary>
	[Serializable]
	[PersistentAttribute]
	[SingleEntity]
	public class AppDetailsComponent : IComponent {
		/// <summary>
		/// The app's current store link, kept as a plain string.
		/// </summary>
		public string CurrentStoreLink;
	}

	[PersistentAttribute]
	public class AssetBundleDownloadDataComponent : IComponent { }

	[PersistentAttribute]
	public class AvatarComponent : IComponent { }

	[PersistentAttribute]
	public class CollectionsComponent : IComponent { }

	[PersistentAttribute]
	public class CurrentGameBackgroundComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class CurrentPlayerComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class CurrentRoomComponent : IComponent {
		/// <summary>
		/// The current room, identified only by its integer id.
		/// </summary>
		public int roomId;
	}

	[PersistentAttribute]
	public class CurrentSpotComponent : IComponent {
		/// <summary>
		/// The current spot, identified only by its integer id.
		/// </summary>
		public int spotId;
	}

	[PersistentAttribute]
	public class CurrentTileBackgroundComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class CurrentTileSymbolTypeComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class ExperienceComponent : IComponent { }

	[PersistentAttribute]
	public class GachasToClaimComponent : IComponent {
		/// <summary>
		/// Number of gachas waiting to be claimed for each GachaType.
		/// </summary>
		public Dictionary<GachaType, int> gachasToClaimCounts;
	}

	[PersistentAttribute]
	public class NextDailyBonusComponent : IComponent { }

	[PersistentAttribute]
	public class NicknameComponent : IComponent {
		/// <summary>
		/// The player's nickname text.
		/// </summary>
		public string value;
	}

	[Serializable]
	[PersistentAttribute]
	public class NicknameSettingsComponent : IComponent {
		/// <summary>
		/// Custom nickname length limits, held as a NicknameLengthSettings value.
		/// </summary>
		public NicknameLengthSettings customLength;
	}

	[PersistentAttribute]
	[Scene]
	public class PlayerIdComponent : IComponent {
		/// <summary>
		/// Unsigned, so a player id can never be negative.
		/// </summary>
		public uint value;
	}

	[PersistentAttribute]
	[SingleEntity]
	public class PowerUpsInventoryComponent : IComponent {
		/// <summary>
		/// Owned count of each PowerUpType; this is separate from PowerUpPacksInventory, which
		/// counts packs and not single power-ups.
		/// </summary>
		public Dictionary<PowerUpType, int> PowerUps;
	}

	[PersistentAttribute]
	public class ResourcesComponent : IComponent {
		/// <summary>
		/// Amount held of each ResourceType; a type with no entry has no amount recorded.
		/// </summary>
		public Dictionary<ResourceType, int> values;
	}

	[PersistentAttribute]
	public class RewardPointsComponent : IComponent { }
}
