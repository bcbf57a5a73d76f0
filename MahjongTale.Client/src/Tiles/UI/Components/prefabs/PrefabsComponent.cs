using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Shared;

namespace Mahjong.Client {

	/// <summary>
	/// Single-entity, Unity-serializable holder for the prefabs, sprites and lookup tables used to
	/// build the UI. The nested serializable classes group related sprites. The nested dictionary
	/// subclasses close SerializableDictionary over fixed key and value types, so every field has a
	/// concrete, non-generic type. Nothing here loads or checks these assets, so any reference or
	/// dictionary entry may be missing unless it is assigned.
	/// </summary>
	[System.Serializable]
	[SingleEntity]
	[PersistentAttribute]
	public class PrefabsComponent : IComponent {

		/// <summary>
		/// Groups the three sprites that make up a window's layout; this class is the value type of
		/// DictionaryOfWindowLayoutElements.
		/// </summary>
		[System.Serializable]
		public class WindowLayoutElements {

			public Sprite background;
			public Sprite shadow;
			public Sprite header;
		}

		/// <summary>
		/// A closed subclass that gives the window-layout table a concrete type, keyed by
		/// WindowType.
		/// </summary>
		[System.Serializable]
		public class DictionaryOfWindowLayoutElements : SerializableDictionary<WindowType, WindowLayoutElements> { }

		[System.Serializable]
		public class ResourceSpritesDictionary : SerializableDictionary<ResourceType, Sprite> { }

		[System.Serializable]
		public class DictionaryOfWindowContents : SerializableDictionary<WindowContentType, GameObject> { }

		[System.Serializable]
		public class DictionaryOfWindowButtons : SerializableDictionary<WindowButtonType, GameObject> { }

        /// <summary>
        /// Pairs the button sprite and the modifier sprite for one power-up type.
        /// </summary>
        [System.Serializable]
		public class PowerUpSprites {
			public Sprite PowerUpButton;
			public Sprite Modifier;
		}

        [System.Serializable]
        public class DictionaryOfPowerUpPrefabs : SerializableDictionary<PowerUpType, PowerUpSprites> { }

        /// <summary>
        /// Holds a list of sprites for one resource's shop pack; the order and number of sprites
        /// are not fixed here.
        /// </summary>
        [System.Serializable]
		public class ResourceShopPack {
			public List<Sprite> packSprites;
		}

        [System.Serializable]
		public class DictionaryOfResourceShopPacks : SerializableDictionary<ResourceType, ResourceShopPack> { }

        /// <summary>
        /// Groups the chest, key and cover sprites for one gacha type.
        /// </summary>
        [System.Serializable]
        public class GachaSprites {
	        public Sprite Chest;
	        public Sprite Key;
	        public Sprite Cover;
        }

        [System.Serializable]
        public class DictionaryOfGachaChests : SerializableDictionary<GachaType, GachaSprites> { }

        /// <summary>
        /// DialogAvatar is fully qualified because its namespace is not imported in this file.
        /// </summary>
        [System.Serializable]
		public class DictionaryOfDialogAvatars : SerializableDictionary<MahjongTaleClient.SharedScripts.Enums.Dialogs.DialogAvatar, Sprite> { }

		[System.Serializable]
		public class PowerUpsPacksLayoutsDictionary : SerializableDictionary<PowerUpsPackType, GameObject> { }

		/// <summary>
		/// Groups the prefabs for in-game windows into one serializable object, exposed through the
		/// InGameWindows field.
		/// </summary>
		[System.Serializable]
		public class InGameWindowsPrefabs {
			public GameObject TestWindow;
			public GameObject EnergyRefillWindow;
			public GameObject BriefingWindow;
			public GameObject ShopWindow;
			public GameObject InGameRecoveryWindow;
			public GameObject ToDoListWindow;
			public GameObject FailWindow;
			public GameObject BlockedWindow;
			public GameObject OutOfHardCurrencyWindow;
			public GameObject PowerUpPurchaseWindow;
			public GameObject ReconnectWindow;
			public GameObject VictoryResultWindow;
			public GameObject BlockedAfterPurchaseWindow;
		}


		/// <summary>
		/// Looks up a Sprite by ResourceType; a type with no entry has no sprite.
		/// </summary>
		public ResourceSpritesDictionary ResourceSprites;

		public GameObject Tooltip;
		public GameObject GameUi;
		/// <summary>
		/// HideInInspector only hides the field in the editor; as a public field, Unity still
		/// serializes it.
		/// </summary>
		[HideInInspector]
		public GameObject BoardBackground;
		public GameObject NormalRankingPosition;
		public GameObject PlayerRankingPosition;
		public GameObject ResourcesBar;
		public GameObject SettingsWindow;
		public GameObject CollectStrategyView;
		public GameObject SingleplayerCollectStrategyView;
		public GameObject TreasureWindow;
		public GameObject FloorTreasureWindow;
		public GameObject ResourceRewardItem;
		public GameObject PowerUpRewardItem;
		public GameObject CollectionItemButton;
		public GameObject CollectionGameBackgroundItemButton;
		public GameObject CollectionCashPackButton;
		public GameObject ConnectingWindow;
		public GameObject DownloadingWindow;
		/// <summary>
		/// A list of room prefabs; nothing here fixes its order or how many it holds.
		/// </summary>
		public List<GameObject> RoomsPrefabs;
		public GameObject WindowBuilder;
		public DictionaryOfWindowLayoutElements windowsElements;
		public DictionaryOfWindowContents windowContent;
		public DictionaryOfWindowButtons windowButtons;
		public GameObject spotButton;
		public GameObject DebugPanel;
		public GameObject emoticonBase;
		public GameObject emoticonButton;
		public GameObject spotTransitionParticleSystem;
		/// <summary>
		/// Effect prefabs kept as an array; code that picks an element must keep the index within
		/// its length.
		/// </summary>
		public GameObject[] stainEffects;
        public GameObject[] charactersIcons;
		public GameObject spotProgressIndicatorElement;
		public DictionaryOfPowerUpPrefabs PowerUpButtons;
		public DictionaryOfResourceShopPacks ResourceShopPacks;
		public DictionaryOfGachaChests GachaChests;
		public GameObject DialogOnboarding;
		public DictionaryOfDialogAvatars DialogAvatars;
		public PowerUpsPacksLayoutsDictionary PowerUpsPacksLayouts;
		public GameObject TwoElementsPowerUpPack;
		public GameObject ThreeElementsPowerUpPack;
		public GameObject OverlayOnboardingPointer;
		public GameObject SpotProgressBarLobby;
		public GameObject PreGameplayPanel;
		public GameObject PreGameplayCollectStrategyView;
		public GameObject PowerUpPackClaimedWindow;
		/// <summary>
		/// A single nested object holding all the in-game window prefabs.
		/// </summary>
		public InGameWindowsPrefabs InGameWindows;
		public GameObject RoomSpecificGameBackground;
	}
}
