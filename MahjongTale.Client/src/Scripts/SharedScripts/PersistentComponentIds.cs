/// <summary>
/// Gives each persistent component type a fixed integer id and keeps two lookup tables,
/// componentNames and componentTypes, in which position i describes the component whose id is i.
/// The ids run without gaps from 0 to 273, and TotalComponents, at 274, gives the count that both
/// tables are laid out to match. Code holding an id can get a display name or a System.Type by
/// indexing either array. Because of that, the three lists must change together: a new component
/// needs a constant, a string and a typeof entry, all at the same position. The table mixes
/// component types from client, shared and server namespaces.
/// </summary>
public static class PersistentComponentIds {
	/// <summary>
	/// Numbering starts at zero with no gaps, so each id can be used directly as an index into
	/// componentNames and componentTypes. Id 0 pairs with the string "AssetBundle" and with
	/// typeof(Mahjong.Client.AssetBundleComponent).
	/// </summary>
	public const int AssetBundle = 0;
	/// <summary>
	/// These are const fields, so their values are copied into every assembly that reads them when
	/// that assembly is compiled. Renumbering an id therefore means rebuilding all code that uses
	/// it, not just this class.
	/// </summary>
	public const int AssetBundleDownloadProgress = 1;
	/// <summary>
	/// Ids 0 and 1 map to Mahjong.Client types and id 2 maps to a Mahjong.Shared type, so the
	/// numbering does not group components by namespace.
	/// </summary>
	public const int AutoCollect = 2;
	/// <summary>
	/// BoardBackground gets 3 and Board gets 4 because the ids follow an alphabetical order of the
	/// type names with case ignored. BoardBackgroundComponent sorts before BoardComponent, since B
	/// comes before C at the sixth letter.
	/// </summary>
	public const int BoardBackground = 3;
	public const int Board = 4;
	/// <summary>
	/// BoardDefinition (5) follows Board (4) because the sixth letters C and D decide it:
	/// BoardComponent comes before BoardDefinitionComponent.
	/// </summary>
	public const int BoardDefinition = 5;
	public const int BoardState = 6;
	public const int BotBoardEffectInfo = 7;
	/// <summary>
	/// The same ordering puts BotCollecting (8) ahead of Bot (9). When BotCollectingComponent is
	/// compared with BotComponent, "Col" precedes "Com".
	/// </summary>
	public const int BotCollecting = 8;
	public const int Bot = 9;
	public const int BotInfo = 10;
	/// <summary>
	/// Id 11 resolves to Mahjong.Client.ClientGameInfoComponent, while GameInfo at 25 resolves to a
	/// separate Mahjong.Shared type. The two ids are unrelated despite the shared wording.
	/// </summary>
	public const int ClientGameInfo = 11;
	public const int ComboMeter = 12;
	public const int Completed = 13;
	/// <summary>
	/// CurrentGame, CurrentPlayer and CurrentRoom (14 to 16) all resolve to Mahjong.Shared types.
	/// </summary>
	public const int CurrentGame = 14;
	public const int CurrentPlayer = 15;
	public const int CurrentRoom = 16;
	public const int CurrentTileSymbolType = 17;
	/// <summary>
	/// Id 18 is the first entry whose type lives outside the Mahjong namespaces, under
	/// MahjongTaleClient.SharedScripts.Components.DeveloperMode. The table places it by name, not
	/// by namespace.
	/// </summary>
	public const int CustomMissionConfiguration = 18;
	public const int Experience = 19;
	public const int FillWithBots = 20;
	public const int FireEffect = 21;
	/// <summary>
	/// Id 22 maps to Mahjong.Shared.FireEffectRules, whose type name has no Component suffix. Here
	/// the string in componentNames is the whole type name rather than a shortened one.
	/// </summary>
	public const int FireEffectRules = 22;
	/// <summary>
	/// Id 23 maps to a Mahjong.Server type, so this table also lists server-namespace components
	/// alongside client and shared ones.
	/// </summary>
	public const int GameCoroutinesStack = 23;
	/// <summary>
	/// GameDuration (24) resolves to a Mahjong.Shared type and is a separate id from
	/// CurrentGameDuration at 109, which resolves to a Mahjong.Client type.
	/// </summary>
	public const int GameDuration = 24;
	public const int GameInfo = 25;
	/// <summary>
	/// GameplayType (26) comes before GameTimerRules (27) only because case is ignored: once case
	/// is dropped, p sorts before T. An ordinal comparison would put the upper-case T first.
	/// </summary>
	public const int GameplayType = 26;
	public const int GameTimerRules = 27;
	public const int HardReset = 28;
	public const int InFire = 29;
	/// <summary>
	/// IntroAnimator (30) and PlayingIntroLevel (195) both come from
	/// MahjongTaleClient.Components.Intro, even though their ids are far apart.
	/// </summary>
	public const int IntroAnimator = 30;
	/// <summary>
	/// LoadedFromConsole (31) resolves to the same DeveloperMode namespace as
	/// CustomMissionConfiguration at 18.
	/// </summary>
	public const int LoadedFromConsole = 31;
	public const int NetworkError = 32;
	public const int NextBoardLoaded = 33;
	public const int OffensiveGameplayType = 34;
	/// <summary>
	/// PayoutMissionResult (35) comes from the Network.Messages.Gameplay namespace, as do
	/// IllegalPowerUpUseMessage (158) and UseInGamePowerUpMessage (268).
	/// </summary>
	public const int PayoutMissionResult = 35;
	/// <summary>
	/// Player at 36 resolves to Mahjong.Server.PlayerComponent, not to a client type, while
	/// PlayerData at 37 resolves to Mahjong.Client.PlayerDataComponent. Looking up id 36 therefore
	/// yields the server type.
	/// </summary>
	public const int Player = 36;
	public const int PlayerData = 37;
	public const int PlayerId = 38;
	public const int PlayerRaceStatus = 39;
	/// <summary>
	/// PlayersVisualInfo (40) sorts after PlayerRaceStatus (39) because R precedes s. It sorts
	/// before Playing (41) because e precedes i at the sixth letter.
	/// </summary>
	public const int PlayersVisualInfo = 40;
	public const int Playing = 41;
	/// <summary>
	/// Id 42 maps to Mahjong.Server.PreparingToStartGame, another entry whose type has no Component
	/// suffix.
	/// </summary>
	public const int PreparingToStartGame = 42;
	public const int Reconnect = 43;
	public const int RequiredPlayers = 44;
	public const int RulesBlueprint = 45;
	/// <summary>
	/// ScoreBuildupMode gets 46 and Score gets 47 for the same reason as BoardBackground and Board:
	/// ScoreBuildupModeComponent sorts before ScoreComponent.
	/// </summary>
	public const int ScoreBuildupMode = 46;
	public const int Score = 47;
	/// <summary>
	/// Id 48 is the first type taken from the Assets.Scripts.SharedScripts namespace. PowerUpsPacks
	/// at 201 is the other one.
	/// </summary>
	public const int SecondsElapsed = 48;
	public const int SingleBinaryBlueprint = 49;
	public const int Source = 50;
	public const int StainEffect = 51;
	public const int ToBeIgnored = 52;
	/// <summary>
	/// ToBeIgnored (52) and ToBeRandomlyInitialized (53) precede TornadoEffect (54) because b sorts
	/// before r at the third letter.
	/// </summary>
	public const int ToBeRandomlyInitialized = 53;
	public const int TornadoEffect = 54;
	/// <summary>
	/// WaitingForPlayers, at 55, closes the first alphabetical run. The next id starts again at the
	/// letter A.
	/// </summary>
	public const int WaitingForPlayers = 55;
	/// <summary>
	/// A second alphabetical run begins here and continues to 273. Inserting an id anywhere but the
	/// end shifts every later value by one, and the entries at those positions in both arrays have
	/// to move with it.
	/// </summary>
	public const int AdvertisementLimits = 56;
	public const int AdvertisementPacks = 57;
	public const int AdvertisementSettings = 58;
	public const int AnalyticsEvent = 59;
	public const int AnalyticsSettings = 60;
	public const int AnimationSchemas = 61;
	public const int AppDetails = 62;
	public const int AppLaunchParameters = 63;
	/// <summary>
	/// As a worked index, componentNames[64] is "AppsflyerSettings" and componentTypes[64] is
	/// typeof(Mahjong.Client.AppsflyerSettingsComponent).
	/// </summary>
	public const int AppsflyerSettings = 64;
	public const int AssetBundleDownloadData = 65;
	public const int AssetBundlesSettings = 66;
	public const int AssetsVersions = 67;
	/// <summary>
	/// Accept sorts before Request, so in each Accept and Request pair in this table the Accept id
	/// is the lower one. Examples are 68 and 69 here, 81 and 82, 133 and 134, 156 and 157, 238 and
	/// 239, and 255 and 256.
	/// </summary>
	public const int AutoCollectAcceptMessage = 68;
	public const int AutoCollectRequestMessage = 69;
	public const int AutoCollectRules = 70;
	public const int Avatar = 71;
	/// <summary>
	/// AvatarFramesAssetBundle (72) sorts ahead of AvatarFrameSetting (73) because, with case
	/// ignored, s and S tie at that position and A precedes e at the next one.
	/// </summary>
	public const int AvatarFramesAssetBundle = 72;
	public const int AvatarFrameSetting = 73;
	public const int AvatarGraphicsRepository = 74;
	public const int AvatarRules = 75;
	/// <summary>
	/// Id 76 maps to Mahjong.Client.BeforeFirstGameEnded, which lacks the Component suffix, as
	/// FireEffectRules does.
	/// </summary>
	public const int BeforeFirstGameEnded = 76;
	public const int Blueprints = 77;
	public const int BoardBackgroundAssetBundle = 78;
	public const int BoardEffectInfoMessage = 79;
	public const int BoardEffectRule = 80;
	/// <summary>
	/// BombAcceptMessage resolves to a Mahjong.Client type, while BombRequestMessage at 82 resolves
	/// to a Mahjong.Server type. The two halves of a pair need not share a namespace.
	/// </summary>
	public const int BombAcceptMessage = 81;
	public const int BombRequestMessage = 82;
	public const int BotSettings = 83;
	public const int BuyCashPack = 84;
	public const int CashPacks = 85;
	public const int ClaimGachaMessage = 86;
	public const int ClearBoardRequestMessage = 87;
	public const int ClearingFireEffectMessage = 88;
	/// <summary>
	/// Id 89 is the first type from the top-level SharedScripts namespace. ClientConfig,
	/// GlobalConfig (154) and LocalConfig (168) all come from
	/// SharedScripts.Components.GlobalConfig.
	/// </summary>
	public const int ClientConfig = 89;
	public const int ClientConnectionSettings = 90;
	public const int ClientNetworkManager = 91;
	public const int ClientRedirectRequiredMessage = 92;
	public const int ClientUpgradeRequiredMessage = 93;
	public const int CollectGachaMessage = 94;
	public const int CollectingGacha = 95;
	public const int Collections = 96;
	public const int CompleteGachaPurchaseMessage = 97;
	public const int ConfirmCollectionItemUnlockedMessage = 98;
	public const int ConfirmResourceExchangeMessage = 99;
	public const int ConfirmTransactionCompletedMessage = 100;
	public const int Connected = 101;
	/// <summary>
	/// ConnectionManager (102) and ConnectionTerminated (103) resolve to Mahjong.Shared types,
	/// while their neighbours Connected (101) and ConnectionToServer (104) resolve to
	/// Mahjong.Client types.
	/// </summary>
	public const int ConnectionManager = 102;
	public const int ConnectionTerminated = 103;
	public const int ConnectionToServer = 104;
	public const int CoroutineRunner = 105;
	public const int CorrectAppVersion = 106;
	public const int CurrentAvatarFrame = 107;
	public const int CurrentGameBackground = 108;
	public const int CurrentGameDuration = 109;
	/// <summary>
	/// CurrentGameplayType (110) is distinct from GameplayType (26). Both map to Mahjong.Client
	/// types, but they have different ids and different entries in the arrays.
	/// </summary>
	public const int CurrentGameplayType = 110;
	public const int CurrentLanguage = 111;
	public const int CurrentScene = 112;
	public const int CurrentSpot = 113;
	public const int CurrentTileBackground = 114;
	public const int CurrentTime = 115;
	public const int DailyBonusMessage = 116;
	public const int DailyBonusSettings = 117;
	public const int DefaultGameBackgrounds = 118;
	public const int DeltaTime = 119;
	public const int DownloadAssetBundlesMessage = 120;
	/// <summary>
	/// DownloadingSettings (121) maps to a type without the Component suffix, so its string is the
	/// exact type name.
	/// </summary>
	public const int DownloadingSettings = 121;
	public const int EmoticonReceiveMessage = 122;
	public const int EmoticonRules = 123;
	/// <summary>
	/// The four Emoticon ids from 122 to 126 show the case-insensitive ordering: EmoticonRules
	/// comes before EmoticonsAssetBundle because r precedes s. EmoticonsAssetBundle comes before
	/// EmoticonSendMessage because A precedes e.
	/// </summary>
	public const int EmoticonsAssetBundle = 124;
	public const int EmoticonSendMessage = 125;
	public const int EmoticonsGraphicsRepository = 126;
	/// <summary>
	/// EnergyRefillPrice (127) and EnergyTimer (128) are adjacent by name but come from different
	/// namespaces, MahjongTaleClient.SharedScripts.Components.Shop and
	/// MahjongTaleClient.Components.Gamestate.
	/// </summary>
	public const int EnergyRefillPrice = 127;
	public const int EnergyTimer = 128;
	public const int ExperienceRules = 129;
	public const int ExperienceUpdateMessage = 130;
	public const int FakePlayersInGames = 131;
	/// <summary>
	/// FinishingLoginProgress (132) resolves to a MahjongTaleClient.Components.Loading type.
	/// LoginProgress (171) resolves to a separate Mahjong.Client type.
	/// </summary>
	public const int FinishingLoginProgress = 132;
	public const int FireSendAcceptMessage = 133;
	public const int FireSendRequestMessage = 134;
	public const int FirstTimeLogin = 135;
	public const int GachaContentOverview = 136;
	public const int GachaCosts = 137;
	public const int GachaRewardMessage = 138;
	public const int GachasToClaim = 139;
	public const int GameBackgroundAssetBundle = 140;
	public const int GameBackgroundSetting = 141;
	public const int GameGraphicsRepository = 142;
	public const int GameJoinAcceptMessage = 143;
	/// <summary>
	/// GameJoin takes 144, between its Accept (143) and Request (145) ids, because
	/// GameJoinAcceptMessageComponent, GameJoinComponent and GameJoinRequestMessageComponent sort
	/// in that order.
	/// </summary>
	public const int GameJoin = 144;
	public const int GameJoinRequestMessage = 145;
	public const int GameJoinUpdateMessage = 146;
	public const int GameModesHealthPointCosts = 147;
	public const int GameModesInfoMessage = 148;
	public const int GameModesNames = 149;
	public const int GameSetupRules = 150;
	public const int GameTypeSynchronizeMessage = 151;
	/// <summary>
	/// Id 152 maps to Mahjong.Client.GameUiAssetBundle, which has no suffix. Similarly named bundle
	/// ids, such as 140 and 245, map to types that do end in Component.
	/// </summary>
	public const int GameUiAssetBundle = 152;
	public const int GeneratedBots = 153;
	public const int GlobalConfig = 154;
	public const int HashKey = 155;
	public const int HintAcceptMessage = 156;
	public const int HintRequestMessage = 157;
	public const int IllegalPowerUpUseMessage = 158;
	public const int InGameMessage = 159;
	/// <summary>
	/// InGameRecovery (160) comes from the Shop namespace, while UseInGameRecoveryMessage (269)
	/// comes from SharedScripts.Components.Network.Messages.Recovery.
	/// </summary>
	public const int InGameRecovery = 160;
	public const int InitializationStartedMessage = 161;
	public const int InventoryUpdateMessage = 162;
	public const int InvokingCallbackOnReply = 163;
	/// <summary>
	/// IPAddress (164) sorts after InvokingCallbackOnReply (163) only because case is ignored. By
	/// character codes, the upper-case P would place it before IllegalPowerUpUseMessage and every
	/// name starting with In.
	/// </summary>
	public const int IPAddress = 164;
	public const int LastCommandTimeTicks = 165;
	public const int LoadClientMissionMessage = 166;
	public const int LoadedAvatars = 167;
	public const int LocalConfig = 168;
	public const int LocalNotification = 169;
	public const int LocalNotificationsTextsSettings = 170;
	public const int LoginProgress = 171;
	public const int LogoutRequestMessage = 172;
	public const int LogoutResponseMessage = 173;
	public const int Materials = 174;
	public const int MessageToSend = 175;
	public const int MissionTypesAssetBundle = 176;
	public const int MissionTypesRepository = 177;
	public const int MultipleBlueprints = 178;
	public const int NewBoardMessage = 179;
	public const int NextDailyBonus = 180;
	public const int Nickname = 181;
	public const int NicknameSettings = 182;
	public const int NotificationsSettings = 183;
	public const int OnNextBoard = 184;
	public const int OpenPrematchingMessage = 185;
	public const int PaymentsSendCompleted = 186;
	/// <summary>
	/// PaymentsSettings at 187 is again a type without the Component suffix.
	/// </summary>
	public const int PaymentsSettings = 187;
	public const int PendingSpotProgressAnimation = 188;
	public const int PersistentSystems = 189;
	/// <summary>
	/// Id 190 maps to a type under SharedScripts.Components.Network.Messages.PowerUpMessages.
	/// </summary>
	public const int PlayerPowerUpsMigrationMessage = 190;
	public const int PlayerProgress = 191;
	public const int PlayersCollectionsMessage = 192;
	public const int PlayersInGames = 193;
	public const int PlayerTilesList = 194;
	public const int PlayingIntroLevel = 195;
	public const int PowerUpPacksInventory = 196;
	public const int PowerUpsInventory = 197;
	/// <summary>
	/// The PowerUp ids from 196 to 202 show the ordering most clearly: PowerUpSlotTypeChangeMessage
	/// (198) falls between PowerUpsInventory (197) and PowerUpsPackBoughtMessage (199) because s
	/// and S are treated as equal.
	/// </summary>
	public const int PowerUpSlotTypeChangeMessage = 198;
	public const int PowerUpsPackBoughtMessage = 199;
	public const int PowerUpsPackClaimedMessage = 200;
	/// <summary>
	/// PowerUpsPacks (201) follows PowerUpsPackClaimedMessage (200) because C precedes s after the
	/// shared "PowerUpsPack" prefix.
	/// </summary>
	public const int PowerUpsPacks = 201;
	public const int PowerUpStrategies = 202;
	/// <summary>
	/// Prefabs (203) follows PowerUpStrategies (202) because o precedes r at the third letter.
	/// </summary>
	public const int Prefabs = 203;
	public const int ProfileUpdateMessage = 204;
	public const int Purchaser = 205;
	public const int QuitGameMessage = 206;
	public const int ReceivingServerResponse = 207;
	public const int RequiringReceiptAcknowledgment = 208;
	public const int ReshuffleDataMessage = 209;
	public const int ReshuffleRequestMessage = 210;
	public const int ResourcePacks = 211;
	/// <summary>
	/// ResourcePacks (211) comes before Resources (212) because P precedes s at the ninth letter.
	/// </summary>
	public const int Resources = 212;
	public const int RestoreGameStateMessage = 213;
	public const int RestoringGameState = 214;
	public const int ReverseMoveMessage = 215;
	public const int RewardPoints = 216;
	public const int RewardPointsRules = 217;
	public const int RewardPointsUpdateMessage = 218;
	/// <summary>
	/// RewardPoints, RewardPointsRules and RewardPointsUpdateMessage (216 to 218) all resolve to
	/// Mahjong.Shared types.
	/// </summary>
	public const int RunningBots = 219;
	public const int SendingRestoreGameState = 220;
	public const int ServerConnectionsLookup = 221;
	public const int ServerNetworkManager = 222;
	public const int SetCollectionsPricesMessage = 223;
	public const int SettingAvatarMessage = 224;
	public const int SettingFireEffectMessage = 225;
	public const int ShadowSettings = 226;
	public const int ShopConfigurationMessage = 227;
	public const int ShopDefaultCollections = 228;
	public const int ShopResourceOfferChances = 229;
	public const int ShopSettings = 230;
	public const int ShowBuyResourcesMessage = 231;
	public const int ShowingAdvertisement = 232;
	public const int SingleBlueprint = 233;
	public const int SoloGame = 234;
	/// <summary>
	/// SoundEnabled (235) precedes Sounds (236) because E precedes s at the sixth letter.
	/// </summary>
	public const int SoundEnabled = 235;
	public const int Sounds = 236;
	public const int StainReceiveMessage = 237;
	public const int StainSendAcceptMessage = 238;
	public const int StainSendRequestMessage = 239;
	public const int StartGameMessage = 240;
	public const int SynchronizeServerTimeMessage = 241;
	public const int SynchronizingInventory = 242;
	public const int SynchronizingProgress = 243;
	public const int SynchronizingRulesBlueprints = 244;
	public const int TileBackgroundsAssetBundle = 245;
	public const int TileGraphicsRepository = 246;
	public const int TileSymbolsAssetBundle = 247;
	public const int TileSymbolSetting = 248;
	public const int TipsSettings = 249;
	/// <summary>
	/// ToDisconnect, ToInstantiateOnSceneLoad, TooltipSettings and ToQuitGame (250 to 253) again
	/// reflect ignored case: the lower-case o in TooltipSettings ranks before Q.
	/// </summary>
	public const int ToDisconnect = 250;
	public const int ToInstantiateOnSceneLoad = 251;
	public const int TooltipSettings = 252;
	public const int ToQuitGame = 253;
	public const int TornadoEffectMessage = 254;
	public const int TornadoSendAcceptMessage = 255;
	public const int TornadoSendRequestMessage = 256;
	/// <summary>
	/// TransactionVerifier (257) resolves to a Mahjong.Server type, while TranslatedTexts (258)
	/// resolves to a Mahjong.Client type.
	/// </summary>
	public const int TransactionVerifier = 257;
	public const int TranslatedTexts = 258;
	public const int TranslationsUpdateRequest = 259;
	public const int TranslationsUpdateResponse = 260;
	public const int TreasureReceiving = 261;
	public const int UnlockingLocation = 262;
	public const int UnregisteredPlayerMessage = 263;
	public const int UnreliableMessage = 264;
	public const int UpdateGameInfoMessage = 265;
	public const int UpdateTranslationsDictionary = 266;
	/// <summary>
	/// UpdateTranslationsFromStreamingAssets (267) follows UpdateTranslationsDictionary (266)
	/// because D precedes F.
	/// </summary>
	public const int UpdateTranslationsFromStreamingAssets = 267;
	public const int UseInGamePowerUpMessage = 268;
	public const int UseInGameRecoveryMessage = 269;
	public const int WaitingForServerResponse = 270;
	public const int WebsiteOpening = 271;
	public const int WindowsSettings = 272;
	/// <summary>
	/// WrongAppVersion, at 273, is the highest id and therefore the last entry of both arrays.
	/// </summary>
	public const int WrongAppVersion = 273;
	/// <summary>
	/// TotalComponents is one more than the highest id, 273, so it equals the number of ids. It is
	/// not itself a component id and has no entry in either array. Adding an id at the end means
	/// raising it to match.
	/// </summary>
	public const int TotalComponents = 274;

	/// <summary>
	/// Display names in id order. The string at index i is the name of the constant whose value is
	/// i, which is the component type's simple name with any trailing Component removed. For
	/// example, index 4 holds "Board" for Mahjong.Shared.BoardComponent. readonly only stops this
	/// field from being reassigned; any caller can still overwrite the array elements at run time.
	/// </summary>
	public static readonly string[] componentNames =
	{
		"AssetBundle",
		"AssetBundleDownloadProgress",
		"AutoCollect",
		"BoardBackground",
		"Board",
		"BoardDefinition",
		"BoardState",
		"BotBoardEffectInfo",
		"BotCollecting",
		"Bot",
		"BotInfo",
		"ClientGameInfo",
		"ComboMeter",
		"Completed",
		"CurrentGame",
		"CurrentPlayer",
		"CurrentRoom",
		"CurrentTileSymbolType",
		"CustomMissionConfiguration",
		"Experience",
		"FillWithBots",
		"FireEffect",
		"FireEffectRules",
		"GameCoroutinesStack",
		"GameDuration",
		"GameInfo",
		"GameplayType",
		"GameTimerRules",
		"HardReset",
		"InFire",
		"IntroAnimator",
		"LoadedFromConsole",
		"NetworkError",
		"NextBoardLoaded",
		"OffensiveGameplayType",
		"PayoutMissionResult",
		"Player",
		"PlayerData",
		"PlayerId",
		"PlayerRaceStatus",
		"PlayersVisualInfo",
		"Playing",
		"PreparingToStartGame",
		"Reconnect",
		"RequiredPlayers",
		"RulesBlueprint",
		"ScoreBuildupMode",
		"Score",
		"SecondsElapsed",
		"SingleBinaryBlueprint",
		"Source",
		"StainEffect",
		"ToBeIgnored",
		"ToBeRandomlyInitialized",
		"TornadoEffect",
		"WaitingForPlayers",
		"AdvertisementLimits",
		"AdvertisementPacks",
		"AdvertisementSettings",
		"AnalyticsEvent",
		"AnalyticsSettings",
		"AnimationSchemas",
		"AppDetails",
		"AppLaunchParameters",
		"AppsflyerSettings",
		"AssetBundleDownloadData",
		"AssetBundlesSettings",
		"AssetsVersions",
		"AutoCollectAcceptMessage",
		"AutoCollectRequestMessage",
		"AutoCollectRules",
		"Avatar",
		"AvatarFramesAssetBundle",
		"AvatarFrameSetting",
		"AvatarGraphicsRepository",
		"AvatarRules",
		"BeforeFirstGameEnded",
		"Blueprints",
		"BoardBackgroundAssetBundle",
		"BoardEffectInfoMessage",
		"BoardEffectRule",
		"BombAcceptMessage",
		"BombRequestMessage",
		"BotSettings",
		"BuyCashPack",
		"CashPacks",
		"ClaimGachaMessage",
		"ClearBoardRequestMessage",
		"ClearingFireEffectMessage",
		"ClientConfig",
		"ClientConnectionSettings",
		"ClientNetworkManager",
		"ClientRedirectRequiredMessage",
		"ClientUpgradeRequiredMessage",
		"CollectGachaMessage",
		"CollectingGacha",
		"Collections",
		"CompleteGachaPurchaseMessage",
		"ConfirmCollectionItemUnlockedMessage",
		"ConfirmResourceExchangeMessage",
		"ConfirmTransactionCompletedMessage",
		"Connected",
		"ConnectionManager",
		"ConnectionTerminated",
		"ConnectionToServer",
		"CoroutineRunner",
		"CorrectAppVersion",
		"CurrentAvatarFrame",
		"CurrentGameBackground",
		"CurrentGameDuration",
		"CurrentGameplayType",
		"CurrentLanguage",
		"CurrentScene",
		"CurrentSpot",
		"CurrentTileBackground",
		"CurrentTime",
		"DailyBonusMessage",
		"DailyBonusSettings",
		"DefaultGameBackgrounds",
		"DeltaTime",
		"DownloadAssetBundlesMessage",
		"DownloadingSettings",
		"EmoticonReceiveMessage",
		"EmoticonRules",
		"EmoticonsAssetBundle",
		"EmoticonSendMessage",
		"EmoticonsGraphicsRepository",
		"EnergyRefillPrice",
		"EnergyTimer",
		"ExperienceRules",
		"ExperienceUpdateMessage",
		"FakePlayersInGames",
		"FinishingLoginProgress",
		"FireSendAcceptMessage",
		"FireSendRequestMessage",
		"FirstTimeLogin",
		"GachaContentOverview",
		"GachaCosts",
		"GachaRewardMessage",
		"GachasToClaim",
		"GameBackgroundAssetBundle",
		"GameBackgroundSetting",
		"GameGraphicsRepository",
		"GameJoinAcceptMessage",
		"GameJoin",
		"GameJoinRequestMessage",
		"GameJoinUpdateMessage",
		"GameModesHealthPointCosts",
		"GameModesInfoMessage",
		"GameModesNames",
		"GameSetupRules",
		"GameTypeSynchronizeMessage",
		"GameUiAssetBundle",
		"GeneratedBots",
		"GlobalConfig",
		"HashKey",
		"HintAcceptMessage",
		"HintRequestMessage",
		"IllegalPowerUpUseMessage",
		"InGameMessage",
		"InGameRecovery",
		"InitializationStartedMessage",
		"InventoryUpdateMessage",
		"InvokingCallbackOnReply",
		"IPAddress",
		"LastCommandTimeTicks",
		"LoadClientMissionMessage",
		"LoadedAvatars",
		"LocalConfig",
		"LocalNotification",
		"LocalNotificationsTextsSettings",
		"LoginProgress",
		"LogoutRequestMessage",
		"LogoutResponseMessage",
		"Materials",
		"MessageToSend",
		"MissionTypesAssetBundle",
		"MissionTypesRepository",
		"MultipleBlueprints",
		"NewBoardMessage",
		"NextDailyBonus",
		"Nickname",
		"NicknameSettings",
		"NotificationsSettings",
		"OnNextBoard",
		"OpenPrematchingMessage",
		"PaymentsSendCompleted",
		"PaymentsSettings",
		"PendingSpotProgressAnimation",
		"PersistentSystems",
		"PlayerPowerUpsMigrationMessage",
		"PlayerProgress",
		"PlayersCollectionsMessage",
		"PlayersInGames",
		"PlayerTilesList",
		"PlayingIntroLevel",
		"PowerUpPacksInventory",
		"PowerUpsInventory",
		"PowerUpSlotTypeChangeMessage",
		"PowerUpsPackBoughtMessage",
		"PowerUpsPackClaimedMessage",
		"PowerUpsPacks",
		"PowerUpStrategies",
		"Prefabs",
		"ProfileUpdateMessage",
		"Purchaser",
		"QuitGameMessage",
		"ReceivingServerResponse",
		"RequiringReceiptAcknowledgment",
		"ReshuffleDataMessage",
		"ReshuffleRequestMessage",
		"ResourcePacks",
		"Resources",
		"RestoreGameStateMessage",
		"RestoringGameState",
		"ReverseMoveMessage",
		"RewardPoints",
		"RewardPointsRules",
		"RewardPointsUpdateMessage",
		"RunningBots",
		"SendingRestoreGameState",
		"ServerConnectionsLookup",
		"ServerNetworkManager",
		"SetCollectionsPricesMessage",
		"SettingAvatarMessage",
		"SettingFireEffectMessage",
		"ShadowSettings",
		"ShopConfigurationMessage",
		"ShopDefaultCollections",
		"ShopResourceOfferChances",
		"ShopSettings",
		"ShowBuyResourcesMessage",
		"ShowingAdvertisement",
		"SingleBlueprint",
		"SoloGame",
		"SoundEnabled",
		"Sounds",
		"StainReceiveMessage",
		"StainSendAcceptMessage",
		"StainSendRequestMessage",
		"StartGameMessage",
		"SynchronizeServerTimeMessage",
		"SynchronizingInventory",
		"SynchronizingProgress",
		"SynchronizingRulesBlueprints",
		"TileBackgroundsAssetBundle",
		"TileGraphicsRepository",
		"TileSymbolsAssetBundle",
		"TileSymbolSetting",
		"TipsSettings",
		"ToDisconnect",
		"ToInstantiateOnSceneLoad",
		"TooltipSettings",
		"ToQuitGame",
		"TornadoEffectMessage",
		"TornadoSendAcceptMessage",
		"TornadoSendRequestMessage",
		"TransactionVerifier",
		"TranslatedTexts",
		"TranslationsUpdateRequest",
		"TranslationsUpdateResponse",
		"TreasureReceiving",
		"UnlockingLocation",
		"UnregisteredPlayerMessage",
		"UnreliableMessage",
		"UpdateGameInfoMessage",
		"UpdateTranslationsDictionary",
		"UpdateTranslationsFromStreamingAssets",
		"UseInGamePowerUpMessage",
		"UseInGameRecoveryMessage",
		"WaitingForServerResponse",
		"WebsiteOpening",
		"WindowsSettings",
		"WrongAppVersion"
	};

	/// <summary>
	/// Component types in the same id order, so componentTypes[id] and componentNames[id] describe
	/// the same component. For example, index 36 gives Mahjong.Server.PlayerComponent for the name
	/// "Player". The entries come from several namespaces, so this class only compiles when every
	/// listed type is reachable from its assembly. Lookups are purely positional, so a type added
	/// out of step with componentNames would shift every later id onto the wrong type without any
	/// compile error.
	/// </summary>
	public static readonly System.Type[] componentTypes =
	{
		typeof(Mahjong.Client.AssetBundleComponent),
		typeof(Mahjong.Client.AssetBundleDownloadProgressComponent),
		typeof(Mahjong.Shared.AutoCollectComponent),
		typeof(Mahjong.Client.BoardBackgroundComponent),
		typeof(Mahjong.Shared.BoardComponent),
		typeof(Mahjong.Client.BoardDefinitionComponent),
		typeof(Mahjong.Shared.BoardStateComponent),
		typeof(Mahjong.Shared.BotBoardEffectInfoComponent),
		typeof(Mahjong.Shared.BotCollectingComponent),
		typeof(Mahjong.Shared.BotComponent),
		typeof(Mahjong.Shared.BotInfoComponent),
		typeof(Mahjong.Client.ClientGameInfoComponent),
		typeof(Mahjong.Shared.ComboMeterComponent),
		typeof(Mahjong.Client.CompletedComponent),
		typeof(Mahjong.Shared.CurrentGameComponent),
		typeof(Mahjong.Shared.CurrentPlayerComponent),
		typeof(Mahjong.Shared.CurrentRoomComponent),
		typeof(Mahjong.Shared.CurrentTileSymbolTypeComponent),
		typeof(MahjongTaleClient.SharedScripts.Components.DeveloperMode.CustomMissionConfigurationComponent),
		typeof(Mahjong.Shared.ExperienceComponent),
		typeof(Mahjong.Shared.FillWithBotsComponent),
		typeof(Mahjong.Shared.FireEffectComponent),
		typeof(Mahjong.Shared.FireEffectRules),
		typeof(Mahjong.Server.GameCoroutinesStackComponent),
		typeof(Mahjong.Shared.GameDurationComponent),
		typeof(Mahjong.Shared.GameInfoComponent),
		typeof(Mahjong.Client.GameplayTypeComponent),
		typeof(Mahjong.Client.GameTimerRulesComponent),
		typeof(Mahjong.Client.HardResetComponent),
		typeof(Mahjong.Shared.InFireComponent),
		typeof(MahjongTaleClient.Components.Intro.IntroAnimatorComponent),
		typeof(MahjongTaleClient.SharedScripts.Components.DeveloperMode.LoadedFromConsoleComponent),
		typeof(MahjongTaleClient.SharedScripts.Components.Network.NetworkErrorComponent),
		typeof(Mahjong.Shared.NextBoardLoadedComponent),
		typeof(Mahjong.Shared.OffensiveGameplayTypeComponent),
		typeof(MahjongTaleClient.SharedScripts.Components.Network.Messages.Gameplay.PayoutMissionResultComponent),
		typeof(Mahjong.Server.PlayerComponent),
		typeof(Mahjong.Client.PlayerDataComponent),
		typeof(Mahjong.Shared.PlayerIdComponent),
		typeof(Mahjong.Shared.PlayerRaceStatusComponent),
		typeof(Mahjong.Shared.PlayersVisualInfoComponent),
		typeof(Mahjong.Client.PlayingComponent),
		typeof(Mahjong.Server.PreparingToStartGame),
		typeof(Mahjong.Client.ReconnectComponent),
		typeof(Mahjong.Shared.RequiredPlayersComponent),
		typeof(Mahjong.Shared.RulesBlueprintComponent),
		typeof(Mahjong.Shared.ScoreBuildupModeComponent),
		typeof(Mahjong.Shared.ScoreComponent),
		typeof(Assets.Scripts.SharedScripts.Components.SecondsElapsedComponent),
		typeof(Mahjong.Shared.SingleBinaryBlueprintComponent),
		typeof(Mahjong.Shared.SourceComponent),
		typeof(Mahjong.Shared.StainEffectComponent),
		typeof(Mahjong.Shared.ToBeIgnoredComponent),
		typeof(Mahjong.Shared.ToBeRandomlyInitializedComponent),
		typeof(Mahjong.Shared.TornadoEffectComponent),
		typeof(Mahjong.Shared.WaitingForPlayersComponent),
		typeof(Mahjong.Client.AdvertisementLimitsComponent),
		typeof(Mahjong.Client.AdvertisementPacksComponent),
		typeof(Mahjong.Client.AdvertisementSettingsComponent),
		typeof(Mahjong.Shared.AnalyticsEventComponent),
		typeof(Mahjong.Shared.AnalyticsSettingsComponent),
		typeof(Mahjong.Client.AnimationSchemasComponent),
		typeof(Mahjong.Shared.AppDetailsComponent),
		typeof(Mahjong.Client.AppLaunchParametersComponent),
		typeof(Mahjong.Client.AppsflyerSettingsComponent),
		typeof(Mahjong.Shared.AssetBundleDownloadDataComponent),
		typeof(Mahjong.Server.AssetBundlesSettingsComponent),
		typeof(Mahjong.Server.AssetsVersionsComponent),
		typeof(Mahjong.Server.AutoCollectAcceptMessageComponent),
		typeof(Mahjong.Server.AutoCollectRequestMessageComponent),
		typeof(Mahjong.Shared.AutoCollectRulesComponent),
		typeof(Mahjong.Shared.AvatarComponent),
		typeof(Mahjong.Client.AvatarFramesAssetBundleComponent),
		typeof(Mahjong.Client.AvatarFrameSettingComponent),
		typeof(Mahjong.Client.AvatarGraphicsRepositoryComponent),
		typeof(Mahjong.Shared.AvatarRulesComponent),
		typeof(Mahjong.Client.BeforeFirstGameEnded),
		typeof(Mahjong.Client.BlueprintsComponent),
		typeof(Mahjong.Client.BoardBackgroundAssetBundleComponent),
		typeof(Mahjong.Client.BoardEffectInfoMessageComponent),
		typeof(Mahjong.Shared.BoardEffectRuleComponent),
		typeof(Mahjong.Client.BombAcceptMessageComponent),
		typeof(Mahjong.Server.BombRequestMessageComponent),
		typeof(Mahjong.Server.BotSettingsComponent),
		typeof(Mahjong.Client.BuyCashPackComponent),
		typeof(Mahjong.Shared.CashPacksComponent),
		typeof(Mahjong.Server.ClaimGachaMessageComponent),
		typeof(Mahjong.Server.ClearBoardRequestMessageComponent),
		typeof(Mahjong.Server.ClearingFireEffectMessageComponent),
		typeof(SharedScripts.Components.GlobalConfig.ClientConfigComponent),
		typeof(Mahjong.Client.ClientConnectionSettingsComponent),
		typeof(Mahjong.Client.ClientNetworkManagerComponent),
		typeof(Mahjong.Client.ClientRedirectRequiredMessageComponent),
		typeof(Mahjong.Client.ClientUpgradeRequiredMessageComponent),
		typeof(Mahjong.Server.CollectGachaMessageComponent),
		typeof(Mahjong.Server.CollectingGachaComponent),
		typeof(Mahjong.Shared.CollectionsComponent),
		typeof(Mahjong.Client.CompleteGachaPurchaseMessageComponent),
		typeof(Mahjong.Client.ConfirmCollectionItemUnlockedMessageComponent),
		typeof(Mahjong.Server.ConfirmResourceExchangeMessageComponent),
		typeof(Mahjong.Client.ConfirmTransactionCompletedMessageComponent),
		typeof(Mahjong.Client.ConnectedComponent),
		typeof(Mahjong.Shared.ConnectionManagerComponent),
		typeof(Mahjong.Shared.ConnectionTerminatedComponent),
		typeof(Mahjong.Client.ConnectionToServerComponent),
		typeof(Mahjong.Client.CoroutineRunnerComponent),
		typeof(Mahjong.Client.CorrectAppVersionComponent),
		typeof(Mahjong.Client.CurrentAvatarFrameComponent),
		typeof(Mahjong.Shared.CurrentGameBackgroundComponent),
		typeof(Mahjong.Client.CurrentGameDurationComponent),
		typeof(Mahjong.Client.CurrentGameplayTypeComponent),
		typeof(Mahjong.Client.CurrentLanguageComponent),
		typeof(Mahjong.Client.CurrentSceneComponent),
		typeof(Mahjong.Shared.CurrentSpotComponent),
		typeof(Mahjong.Shared.CurrentTileBackgroundComponent),
		typeof(Mahjong.Shared.CurrentTimeComponent),
		typeof(Mahjong.Client.DailyBonusMessageComponent),
		typeof(Mahjong.Server.DailyBonusSettingsComponent),
		typeof(Mahjong.Client.DefaultGameBackgroundsComponent),
		typeof(Mahjong.Shared.DeltaTimeComponent),
		typeof(Mahjong.Server.DownloadAssetBundlesMessageComponent),
		typeof(Mahjong.Client.DownloadingSettings),
		typeof(Mahjong.Server.EmoticonReceiveMessageComponent),
		typeof(Mahjong.Shared.EmoticonRulesComponent),
		typeof(Mahjong.Client.EmoticonsAssetBundleComponent),
		typeof(Mahjong.Server.EmoticonSendMessageComponent),
		typeof(Mahjong.Client.EmoticonsGraphicsRepositoryComponent),
		typeof(MahjongTaleClient.SharedScripts.Components.Shop.EnergyRefillPriceComponent),
		typeof(MahjongTaleClient.Components.Gamestate.EnergyTimerComponent),
		typeof(Mahjong.Shared.ExperienceRulesComponent),
		typeof(Mahjong.Shared.ExperienceUpdateMessageComponent),
		typeof(Mahjong.Shared.FakePlayersInGamesComponent),
		typeof(MahjongTaleClient.Components.Loading.FinishingLoginProgressComponent),
		typeof(Mahjong.Server.FireSendAcceptMessageComponent),
		typeof(Mahjong.Server.FireSendRequestMessageComponent),
		typeof(Mahjong.Client.FirstTimeLoginComponent),
		typeof(Mahjong.Shared.GachaContentOverviewComponent),
		typeof(Mahjong.Shared.GachaCostsComponent),
		typeof(Mahjong.Client.GachaRewardMessageComponent),
		typeof(Mahjong.Shared.GachasToClaimComponent),
		typeof(Mahjong.Client.GameBackgroundAssetBundleComponent),
		typeof(Mahjong.Client.GameBackgroundSettingComponent),
		typeof(Mahjong.Client.GameGraphicsRepositoryComponent),
		typeof(Mahjong.Client.GameJoinAcceptMessageComponent),
		typeof(Mahjong.Client.GameJoinComponent),
		typeof(Mahjong.Client.GameJoinRequestMessageComponent),
		typeof(Mahjong.Client.GameJoinUpdateMessageComponent),
		typeof(Mahjong.Shared.GameModesHealthPointCostsComponent),
		typeof(Mahjong.Server.GameModesInfoMessageComponent),
		typeof(Mahjong.Shared.GameModesNamesComponent),
		typeof(Mahjong.Shared.GameSetupRulesComponent),
		typeof(Mahjong.Client.GameTypeSynchronizeMessageComponent),
		typeof(Mahjong.Client.GameUiAssetBundle),
		typeof(Mahjong.Server.GeneratedBotsComponent),
		typeof(SharedScripts.Components.GlobalConfig.GlobalConfigComponent),
		typeof(Mahjong.Client.HashKeyComponent),
		typeof(Mahjong.Client.HintAcceptMessageComponent),
		typeof(Mahjong.Server.HintRequestMessageComponent),
		typeof(MahjongTaleClient.SharedScripts.Components.Network.Messages.Gameplay.IllegalPowerUpUseMessageComponent),
		typeof(Mahjong.Shared.InGameMessageComponent),
		typeof(MahjongTaleClient.SharedScripts.Components.Shop.InGameRecoveryComponent),
		typeof(Mahjong.Client.InitializationStartedMessageComponent),
		typeof(Mahjong.Server.InventoryUpdateMessageComponent),
		typeof(Mahjong.Shared.InvokingCallbackOnReplyComponent),
		typeof(Mahjong.Client.IPAddressComponent),
		typeof(Mahjong.Shared.LastCommandTimeTicksComponent),
		typeof(Mahjong.Server.LoadClientMissionMessageComponent),
		typeof(Mahjong.Client.LoadedAvatarsComponent),
		typeof(SharedScripts.Components.GlobalConfig.LocalConfigComponent),
		typeof(Mahjong.Client.LocalNotificationComponent),
		typeof(Mahjong.Client.LocalNotificationsTextsSettingsComponent),
		typeof(Mahjong.Client.LoginProgressComponent),
		typeof(Mahjong.Client.LogoutRequestMessageComponent),
		typeof(Mahjong.Client.LogoutResponseMessageComponent),
		typeof(Mahjong.Client.MaterialsComponent),
		typeof(Mahjong.Shared.MessageToSendComponent),
		typeof(Mahjong.Client.MissionTypesAssetBundleComponent),
		typeof(Mahjong.Client.MissionTypesRepositoryComponent),
		typeof(Mahjong.Shared.MultipleBlueprintsComponent),
		typeof(Mahjong.Client.NewBoardMessageComponent),
		typeof(Mahjong.Shared.NextDailyBonusComponent),
		typeof(Mahjong.Shared.NicknameComponent),
		typeof(Mahjong.Shared.NicknameSettingsComponent),
		typeof(Mahjong.Client.NotificationsSettingsComponent),
		typeof(Mahjong.Shared.OnNextBoardComponent),
		typeof(Mahjong.Server.OpenPrematchingMessageComponent),
		typeof(Mahjong.Client.PaymentsSendCompletedComponent),
		typeof(Mahjong.Client.PaymentsSettings),
		typeof(SharedScripts.Components.Lobby.PendingSpotProgressAnimationComponent),
		typeof(Mahjong.Client.PersistentSystemsComponent),
		typeof(SharedScripts.Components.Network.Messages.PowerUpMessages.PlayerPowerUpsMigrationMessageComponent),
		typeof(Mahjong.Client.PlayerProgressComponent),
		typeof(Mahjong.Server.PlayersCollectionsMessageComponent),
		typeof(Mahjong.Shared.PlayersInGamesComponent),
		typeof(Mahjong.Server.PlayerTilesListComponent),
		typeof(MahjongTaleClient.Components.Intro.PlayingIntroLevelComponent),
		typeof(SharedScripts.Components.Gamestate.PowerUps.PowerUpPacksInventoryComponent),
		typeof(Mahjong.Shared.PowerUpsInventoryComponent),
		typeof(Mahjong.Server.PowerUpSlotTypeChangeMessageComponent),
		typeof(SharedScripts.Components.Network.Messages.ShopMessages.PowerUpsPackBoughtMessageComponent),
		typeof(SharedScripts.Components.Network.Messages.ShopMessages.PowerUpsPackClaimedMessageComponent),
		typeof(Assets.Scripts.SharedScripts.Components.Shop.PowerUpsPacksComponent),
		typeof(Mahjong.Client.PowerUpStrategiesComponent),
		typeof(Mahjong.Client.PrefabsComponent),
		typeof(Mahjong.Client.ProfileUpdateMessageComponent),
		typeof(Mahjong.Client.PurchaserComponent),
		typeof(Mahjong.Server.QuitGameMessageComponent),
		typeof(Mahjong.Client.ReceivingServerResponseComponent),
		typeof(Mahjong.Shared.RequiringReceiptAcknowledgmentComponent),
		typeof(Mahjong.Client.ReshuffleDataMessageComponent),
		typeof(Mahjong.Server.ReshuffleRequestMessageComponent),
		typeof(Mahjong.Shared.ResourcePacksComponent),
		typeof(Mahjong.Shared.ResourcesComponent),
		typeof(Mahjong.Client.RestoreGameStateMessageComponent),
		typeof(Mahjong.Client.RestoringGameStateComponent),
		typeof(Mahjong.Client.ReverseMoveMessageComponent),
		typeof(Mahjong.Shared.RewardPointsComponent),
		typeof(Mahjong.Shared.RewardPointsRulesComponent),
		typeof(Mahjong.Shared.RewardPointsUpdateMessageComponent),
		typeof(Mahjong.Server.RunningBotsComponent),
		typeof(Mahjong.Server.SendingRestoreGameStateComponent),
		typeof(Mahjong.Server.ServerConnectionsLookupComponent),
		typeof(Mahjong.Server.ServerNetworkManagerComponent),
		typeof(Mahjong.Client.SetCollectionsPricesMessageComponent),
		typeof(Mahjong.Client.SettingAvatarMessageComponent),
		typeof(Mahjong.Server.SettingFireEffectMessageComponent),
		typeof(Mahjong.Shared.ShadowSettingsComponent),
		typeof(Mahjong.Client.ShopConfigurationMessageComponent),
		typeof(Mahjong.Shared.ShopDefaultCollectionsComponent),
		typeof(Mahjong.Shared.ShopResourceOfferChancesComponent),
		typeof(Mahjong.Client.ShopSettingsComponent),
		typeof(Mahjong.Client.ShowBuyResourcesMessageComponent),
		typeof(Mahjong.Client.ShowingAdvertisementComponent),
		typeof(Mahjong.Shared.SingleBlueprintComponent),
		typeof(Mahjong.Client.SoloGameComponent),
		typeof(Mahjong.Client.SoundEnabledComponent),
		typeof(Mahjong.Client.SoundsComponent),
		typeof(Mahjong.Server.StainReceiveMessageComponent),
		typeof(Mahjong.Server.StainSendAcceptMessageComponent),
		typeof(Mahjong.Server.StainSendRequestMessageComponent),
		typeof(Mahjong.Client.StartGameMessageComponent),
		typeof(Mahjong.Client.SynchronizeServerTimeMessageComponent),
		typeof(Mahjong.Server.SynchronizingInventoryComponent),
		typeof(Mahjong.Client.SynchronizingProgressComponent),
		typeof(Mahjong.Server.SynchronizingRulesBlueprintsComponent),
		typeof(Mahjong.Client.TileBackgroundsAssetBundleComponent),
		typeof(Mahjong.Client.TileGraphicsRepositoryComponent),
		typeof(Mahjong.Client.TileSymbolsAssetBundleComponent),
		typeof(Mahjong.Client.TileSymbolSettingComponent),
		typeof(Mahjong.Client.TipsSettingsComponent),
		typeof(Mahjong.Shared.ToDisconnectComponent),
		typeof(Mahjong.Client.ToInstantiateOnSceneLoadComponent),
		typeof(Mahjong.Client.TooltipSettingsComponent),
		typeof(Mahjong.Server.ToQuitGameComponent),
		typeof(Mahjong.Client.TornadoEffectMessageComponent),
		typeof(Mahjong.Server.TornadoSendAcceptMessageComponent),
		typeof(Mahjong.Server.TornadoSendRequestMessageComponent),
		typeof(Mahjong.Server.TransactionVerifierComponent),
		typeof(Mahjong.Client.TranslatedTextsComponent),
		typeof(Mahjong.Client.TranslationsUpdateRequestComponent),
		typeof(Mahjong.Client.TranslationsUpdateResponseComponent),
		typeof(Mahjong.Server.TreasureReceivingComponent),
		typeof(Mahjong.Client.UnlockingLocationComponent),
		typeof(Mahjong.Client.UnregisteredPlayerMessageComponent),
		typeof(Mahjong.Shared.UnreliableMessageComponent),
		typeof(Mahjong.Client.UpdateGameInfoMessageComponent),
		typeof(Mahjong.Client.UpdateTranslationsDictionaryComponent),
		typeof(Mahjong.Client.UpdateTranslationsFromStreamingAssetsComponent),
		typeof(MahjongTaleClient.SharedScripts.Components.Network.Messages.Gameplay.UseInGamePowerUpMessageComponent),
		typeof(SharedScripts.Components.Network.Messages.Recovery.UseInGameRecoveryMessageComponent),
		typeof(Mahjong.Client.WaitingForServerResponseComponent),
		typeof(Mahjong.Client.WebsiteOpeningComponent),
		typeof(Mahjong.Client.WindowsSettingsComponent),
		typeof(Mahjong.Client.WrongAppVersionComponent)
	};
}
