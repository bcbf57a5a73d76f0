/// <summary>
/// Gives each scene component kind a fixed integer index and keeps two parallel lookup arrays, one
/// of name strings and one of runtime types, that are read at those same indices. The 295 int
/// constants run from 0 to 294 with no gaps, and TotalComponents holds that count, one past the
/// highest index. componentNames and componentTypes list their entries in the same order as the
/// constants, so SceneComponentIds.Tile (264) selects "Tile" from the first array and
/// Mahjong.Shared.TileComponent from the second. Adding, removing or reordering a component means
/// changing the constants, both arrays and TotalComponents together, or the three fall out of step
/// and every later index points at the wrong name and type.
/// </summary>
public static class SceneComponentIds {

    /// <summary>
    /// Indices start at zero so each constant can be used directly as an array position:
    /// componentNames[AssetBundle] is "AssetBundle" and componentTypes[AssetBundle] is
    /// Mahjong.Client.AssetBundleComponent. These are const fields, so C# copies the literal number
    /// into every assembly that reads them when that assembly is compiled. If a value here changes,
    /// code built against the earlier value keeps using the old number until it is rebuilt.
    /// </summary>
    public const int AssetBundle = 0;
    public const int AssetBundleDownloadProgress = 1;
    public const int AutoCollect = 2;
    public const int BoardBackground = 3;
    /// <summary>
    /// The order here matches a case-insensitive sort of the class names including their Component
    /// suffix, not a sort of the constant names. "BoardBackgroundComponent" (3) sorts before
    /// "BoardComponent" (4), and that sorts before "BoardDefinitionComponent" (5), because B &lt; C
    /// &lt; D at the sixth letter. Sorting the bare constant names would put Board first, so a new
    /// entry placed by constant name alone could land in a different slot from the rest of the
    /// list.
    /// </summary>
    public const int Board = 4;
    public const int BoardDefinition = 5;
    public const int BoardState = 6;
    public const int BotBoardEffectInfo = 7;
    public const int BotCollecting = 8;
    /// <summary>
    /// The same ordering places BotCollecting (8) before Bot (9), and Bot before BotInfo (10).
    /// "BotCollectingComponent" and "BotComponent" first differ at l versus m. "BotComponent" and
    /// "BotInfoComponent" first differ at C versus I.
    /// </summary>
    public const int Bot = 9;
    public const int BotInfo = 10;
    public const int ClientGameInfo = 11;
    public const int ComboMeter = 12;
    public const int Completed = 13;
    public const int CurrentGame = 14;
    public const int CurrentPlayer = 15;
    public const int CurrentRoom = 16;
    public const int CurrentTileSymbolType = 17;
    /// <summary>
    /// The type at this index lives under MahjongTaleClient.SharedScripts.Components.DeveloperMode,
    /// while its neighbours come from Mahjong.Shared. The table draws on several root namespaces:
    /// Mahjong.Client, Mahjong.Shared, Mahjong.Server, MahjongTaleClient and Assets.Scripts. Every
    /// listed class must therefore be visible to the assembly that compiles this file, and moving a
    /// class to another namespace means updating its full name in componentTypes.
    /// </summary>
    public const int CustomMissionConfiguration = 18;
    public const int Experience = 19;
    public const int FillWithBots = 20;
    public const int FireEffect = 21;
    /// <summary>
    /// Index 22 maps to Mahjong.Shared.FireEffectRules, a class with no Component suffix, unlike
    /// FireEffect at 21. Because the name string copies the constant and not the class, a name
    /// cannot always be rebuilt by trimming "Component" from the type name. Other entries whose
    /// class lacks the suffix include PreparingToStartGame (42), ComboMeterBuildupRules (102) and
    /// DoNotHideWindowUnderneath (117).
    /// </summary>
    public const int FireEffectRules = 22;
    /// <summary>
    /// Index 23 maps to a class in Mahjong.Server, one of several server-namespace types in this
    /// client table. Others are Player (36), PreparingToStartGame (42), GameBoardsLeftToRandomize
    /// (145), GameInfoUpdateData (148) and LastBoardEffectTime (175).
    /// </summary>
    public const int GameCoroutinesStack = 23;
    public const int GameDuration = 24;
    public const int GameInfo = 25;
    public const int GameplayType = 26;
    public const int GameTimerRules = 27;
    public const int HardReset = 28;
    public const int InFire = 29;
    public const int IntroAnimator = 30;
    public const int LoadedFromConsole = 31;
    public const int NetworkError = 32;
    public const int NextBoardLoaded = 33;
    public const int OffensiveGameplayType = 34;
    public const int PayoutMissionResult = 35;
    /// <summary>
    /// Player (36) maps to Mahjong.Server.PlayerComponent, PlayerData (37) to a Mahjong.Client
    /// class and PlayerId (38) to a Mahjong.Shared class. Adjacent indices therefore say nothing
    /// about which namespace a type comes from.
    /// </summary>
    public const int Player = 36;
    public const int PlayerData = 37;
    public const int PlayerId = 38;
    public const int PlayerRaceStatus = 39;
    public const int PlayersVisualInfo = 40;
    public const int Playing = 41;
    public const int PreparingToStartGame = 42;
    public const int Reconnect = 43;
    public const int RequiredPlayers = 44;
    public const int RulesBlueprint = 45;
    public const int ScoreBuildupMode = 46;
    /// <summary>
    /// Score (47) follows ScoreBuildupMode (46), because "ScoreBuildupModeComponent" sorts before
    /// "ScoreComponent" at B versus C. Both arrays hold this pair in that order too:
    /// "ScoreBuildupMode" then "Score", and Mahjong.Shared.ScoreBuildupModeComponent then
    /// Mahjong.Shared.ScoreComponent.
    /// </summary>
    public const int Score = 47;
    public const int SecondsElapsed = 48;
    public const int SingleBinaryBlueprint = 49;
    public const int Source = 50;
    public const int StainEffect = 51;
    public const int ToBeIgnored = 52;
    public const int ToBeRandomlyInitialized = 53;
    public const int TornadoEffect = 54;
    /// <summary>
    /// WaitingForPlayers (55) closes the first sorted run of constants, which covers indices 0 to
    /// 55.
    /// </summary>
    public const int WaitingForPlayers = 55;
    /// <summary>
    /// From 56 onward the names start again at the front of the alphabet and run to 294 as a second
    /// sorted sequence. The constants are not one sorted list, so finding a slot means searching
    /// within a run. Whatever slot is chosen, the values must stay contiguous and every later
    /// constant, array entry and TotalComponents must shift with it.
    /// </summary>
    public const int Activatable = 56;
    public const int Active = 57;
    public const int AdditionalComponents = 58;
    /// <summary>
    /// AFKMarked (59) sits between AdditionalComponents (58) and AnimatedBar (60), so capital runs
    /// sort as if lower case. An ordinal, case-sensitive sort would place "AFKMarked" ahead of
    /// "Activatable" (56), since 'F' (70) is lower than 'c' (99).
    /// </summary>
    public const int AFKMarked = 59;
    public const int AnimatedBar = 60;
    public const int Animating = 61;
    public const int Animation = 62;
    public const int AnimationSequence = 63;
    public const int ApplyInput = 64;
    public const int AssetsToLoad = 65;
    public const int AudioSource = 66;
    public const int AutoCollectUsed = 67;
    public const int AutoPlay = 68;
    public const int BlockedContent = 69;
    public const int BoardBackgroundPrefab = 70;
    public const int BoardCamera = 71;
    public const int BoardEffectIcon = 72;
    public const int BoardGrid = 73;
    public const int BoardGridRenderer = 74;
    public const int BoardNumberHolder = 75;
    public const int BoardPadding = 76;
    public const int BombUsed = 77;
    public const int BriefingContent = 78;
    public const int BriefingOpening = 79;
    public const int BuildingBoardRules = 80;
    public const int BuyingBonusPowerUpsButton = 81;
    public const int BuyingGachaButton = 82;
    public const int CameraOffset = 83;
    public const int CastleView = 84;
    public const int ChangeSceneInput = 85;
    public const int ChooseGameplayTypeButton = 86;
    public const int ChoosingGameplayType = 87;
    public const int ClearBoardInput = 88;
    public const int Clearing = 89;
    public const int CloseButton = 90;
    public const int CloseWindow = 91;
    public const int Collected = 92;
    public const int CollectedDailyBonus = 93;
    public const int CollectingRules = 94;
    public const int CollectionsButton = 95;
    /// <summary>
    /// CollectionsTabButton (96) precedes CollectionsTab (97) because the comparison includes the
    /// class suffix. "CollectionsTabButtonComponent" and "CollectionsTabComponent" first differ at
    /// B versus C. EmoticonButton (130) before Emoticon (131) and WindowButtons (287) before Window
    /// (288) follow the same rule.
    /// </summary>
    public const int CollectionsTabButton = 96;
    public const int CollectionsTab = 97;
    public const int CollectionsTabOpening = 98;
    public const int CollectionsTitle = 99;
    public const int CollectionsWindow = 100;
    /// <summary>
    /// CollectionsWindow (100) precedes CollectionUnlock (101) only under case-insensitive
    /// comparison: s comes before u. Ordinally 'U' (85) is lower than 's' (115) and would reverse
    /// the pair.
    /// </summary>
    public const int CollectionUnlock = 101;
    /// <summary>
    /// Maps to Mahjong.Shared.ComboMeterBuildupRules, which has no Component suffix. The next
    /// entry, ComboMeterBurndownRules (103), maps to a class that does have one.
    /// </summary>
    public const int ComboMeterBuildupRules = 102;
    public const int ComboMeterBurndownRules = 103;
    public const int CommandStack = 104;
    public const int CommandTime = 105;
    public const int ConnectingWindow = 106;
    public const int ContentSiblingIndex = 107;
    public const int CoveringBackground = 108;
    public const int DailyBonusButton = 109;
    public const int DebugPanel = 110;
    public const int DelayedCall = 111;
    public const int DestroyedByBomb = 112;
    /// <summary>
    /// Index 113 maps to a class in Mahjong.Client.Editor. Editor-namespace types share this one
    /// table with gameplay and interface types, so they take part in the same numbering and are
    /// counted in TotalComponents.
    /// </summary>
    public const int DeterminingTileTypeWindow = 113;
    public const int DeveloperRefreshable = 114;
    public const int DeveloperSettings = 115;
    public const int DirectionalInput = 116;
    /// <summary>
    /// Index 117 maps to
    /// MahjongTaleClient.SharedScripts.Systems.UserInterface.DoNotHideWindowUnderneath. That class
    /// sits in a Systems namespace rather than a Components one and carries no Component suffix,
    /// while its name string still matches the constant.
    /// </summary>
    public const int DoNotHideWindowUnderneath = 117;
    public const int DownloadingWindow = 118;
    public const int DummyContent = 119;
    public const int EditorBoardPointerMove = 120;
    public const int EditorBoardSizeInput = 121;
    public const int EditorFieldHighlight = 122;
    public const int EditorInactiveLevelAlphaInput = 123;
    public const int EditorLevelColoringPickerInput = 124;
    public const int EditorLevelIndicator = 125;
    public const int EditorTileSizeInput = 126;
    public const int EditorTileSizePicker = 127;
    public const int EffectCamera = 128;
    public const int EmoticonBar = 129;
    public const int EmoticonButton = 130;
    public const int Emoticon = 131;
    public const int EnabledForFirstTime = 132;
    public const int ExperienceBar = 133;
    public const int FailingGameModeStrategy = 134;
    public const int FilePath = 135;
    public const int FireGoneAnimating = 136;
    public const int FireUsed = 137;
    public const int Force = 138;
    public const int ForceUse = 139;
    public const int FrozenTimeCounter = 140;
    public const int GachaBuy = 141;
    public const int GameBackground = 142;
    public const int GameBackgroundModeSettingButton = 143;
    public const int GameBackgroundModeSwitching = 144;
    public const int GameBoardsLeftToRandomize = 145;
    public const int GameCanvas = 146;
    public const int GameDurationButton = 147;
    public const int GameInfoUpdateData = 148;
    public const int GameModeStrategy = 149;
    public const int GamePosition = 150;
    public const int GameStartingAnimation = 151;
    public const int GameTimer = 152;
    public const int GameUiPrefab = 153;
    public const int GridInput = 154;
    public const int HardResetWindow = 155;
    public const int Hinted = 156;
    public const int HintRequest = 157;
    public const int HintRules = 158;
    public const int HintUsed = 159;
    public const int Image = 160;
    public const int InBombExplosion = 161;
    public const int InGameMessage = 162;
    public const int InGameWindow = 163;
    public const int InGameWindowOrder = 164;
    public const int InitialShopTab = 165;
    public const int InputBack = 166;
    public const int InputStatus = 167;
    public const int InputSystems = 168;
    public const int Interactive = 169;
    public const int InteractivityRules = 170;
    public const int InterfaceText = 171;
    public const int InTornadoVortex = 172;
    public const int InventoryWindow = 173;
    public const int JoinButton = 174;
    public const int LastBoardEffectTime = 175;
    public const int LastHintActionTime = 176;
    public const int LevelDifficulty = 177;
    public const int LoadBoardInput = 178;
    public const int LoadFileInput = 179;
    public const int LoadingBar = 180;
    public const int LoadMapInput = 181;
    public const int LobbyCamera = 182;
    public const int LobbyCanvas = 183;
    public const int LobbyInput = 184;
    public const int Locked = 185;
    public const int Marked = 186;
    public const int MarkingRules = 187;
    public const int MatchingHidingObject = 188;
    public const int MatchingRules = 189;
    public const int MatchingWindow = 190;
    public const int MissionResult = 191;
    public const int MusicClip = 192;
    public const int NicknameField = 193;
    public const int OnboardingPointer = 194;
    public const int OnBoardStartEffectRules = 195;
    public const int OnDoneTornadoAnimation = 196;
    public const int OnlineButton = 197;
    public const int OpenedWindow = 198;
    public const int OpenEmoticonBarButton = 199;
    public const int OutOfCoinsWindow = 200;
    public const int Parameters = 201;
    public const int ParentSetter = 202;
    public const int PendingTriggeredPowerUps = 203;
    public const int PersistBoardSerialization = 204;
    public const int PlaneStartingAnimation = 205;
    public const int PlayableSequence = 206;
    public const int PlayerAvatarPicture = 207;
    public const int PlayerLastCommandTime = 208;
    public const int PlaySound = 209;
    public const int Position = 210;
    public const int PowerUpButton = 211;
    public const int PowerUpCooldown = 212;
    public const int PowerUpsUsedDuringMission = 213;
    public const int PowerUpType = 214;
    public const int PowerUpUsed = 215;
    public const int PrematchingWindow = 216;
    public const int PreparedBoards = 217;
    public const int PreviousScene = 218;
    public const int QuickMissionView = 219;
    public const int RaceOrderUi = 220;
    public const int RaceTrackUi = 221;
    public const int RandomizeMapTilesToggle = 222;
    public const int RankingHolder = 223;
    public const int RankingPosition = 224;
    public const int Refreshable = 225;
    public const int RemainingMovesCounter = 226;
    public const int RemainingTimeCounter = 227;
    public const int RequiredHardCurrencyToMakePurchase = 228;
    public const int ReshuffleUsed = 229;
    public const int Reshuffling = 230;
    public const int ResourceLabel = 231;
    public const int ResourcesBar = 232;
    public const int ResourceUsed = 233;
    public const int ResultWindow = 234;
    public const int ReverseCommandInput = 235;
    public const int RewardGachaIcon = 236;
    public const int RewardPointsBar = 237;
    public const int RoomView = 238;
    public const int SaveFileInput = 239;
    public const int ScallableUIBackground = 240;
    public const int SceneLoader = 241;
    public const int SceneSystems = 242;
    public const int ScoreBuildupModeRules = 243;
    public const int ScoreLabel = 244;
    public const int ScoringRules = 245;
    public const int Scrollable = 246;
    public const int SerializedData = 247;
    public const int SettingsButton = 248;
    public const int SettingsWindow = 249;
    public const int Shadow = 250;
    public const int Shop = 251;
    public const int ShopTabsToDisable = 252;
    public const int ShowingPowerUpPayAnimation = 253;
    public const int SpawnedRooms = 254;
    public const int SpotButton = 255;
    public const int SpotManager = 256;
    public const int SpotsList = 257;
    public const int SpotsListOpening = 258;
    public const int SpotView = 259;
    public const int Stain = 260;
    public const int StainUsed = 261;
    public const int StrategyView = 262;
    public const int SwitchingGameDuration = 263;
    public const int Tile = 264;
    public const int TileCounter = 265;
    public const int TileInput = 266;
    public const int TileMatchingRules = 267;
    public const int TileModifiers = 268;
    public const int TilesCountRules = 269;
    public const int TilesWithSameSymbolCounter = 270;
    public const int TipsField = 271;
    public const int TitleTranslationKey = 272;
    public const int ToExecuteCommand = 273;
    public const int Tooltip = 274;
    public const int TornadoAnimationEffectRules = 275;
    public const int TornadoObject = 276;
    public const int TornadoUsed = 277;
    public const int TranslationKey = 278;
    public const int TreasureWindow = 279;
    public const int UIBar = 280;
    public const int UICamera = 281;
    public const int UpdateSpotView = 282;
    public const int UserInterface = 283;
    public const int UsingOnMyself = 284;
    public const int View = 285;
    public const int WindowBuilder = 286;
    public const int WindowButtons = 287;
    public const int Window = 288;
    public const int WindowContent = 289;
    public const int WindowCreating = 290;
    public const int WindowSize = 291;
    public const int WindowType = 292;
    public const int WispParticles = 293;
    /// <summary>
    /// 294 is the highest index. The last element of componentNames ("WithdrawableWindow") and of
    /// componentTypes (Mahjong.Client.WithdrawableWindowComponent) must sit at this position, so
    /// each array holds 295 entries.
    /// </summary>
    public const int WithdrawableWindow = 294;
    /// <summary>
    /// TotalComponents is a count, not an index: a loop with i &lt; TotalComponents visits 0
    /// through 294. Reading componentNames[TotalComponents] throws IndexOutOfRangeException.
    /// Appending a component means giving it 295, adding one entry to the end of each array, and
    /// raising this to 296.
    /// </summary>
    public const int TotalComponents = 295;

    /// <summary>
    /// Holds 295 strings, one per constant, each spelling its constant's identifier at the
    /// constant's position; for example, componentNames[47] is "Score". static readonly only stops
    /// the field from being pointed at another array. The array is public and its elements can
    /// still be overwritten, and a write here changes the name every reader sees.
    /// </summary>
    public static readonly string[] componentNames = {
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
        "Activatable",
        "Active",
        "AdditionalComponents",
        "AFKMarked",
        "AnimatedBar",
        "Animating",
        "Animation",
        "AnimationSequence",
        "ApplyInput",
        "AssetsToLoad",
        "AudioSource",
        "AutoCollectUsed",
        "AutoPlay",
        "BlockedContent",
        "BoardBackgroundPrefab",
        "BoardCamera",
        "BoardEffectIcon",
        "BoardGrid",
        "BoardGridRenderer",
        "BoardNumberHolder",
        "BoardPadding",
        "BombUsed",
        "BriefingContent",
        "BriefingOpening",
        "BuildingBoardRules",
        "BuyingBonusPowerUpsButton",
        "BuyingGachaButton",
        "CameraOffset",
        "CastleView",
        "ChangeSceneInput",
        "ChooseGameplayTypeButton",
        "ChoosingGameplayType",
        "ClearBoardInput",
        "Clearing",
        "CloseButton",
        "CloseWindow",
        "Collected",
        "CollectedDailyBonus",
        "CollectingRules",
        "CollectionsButton",
        "CollectionsTabButton",
        "CollectionsTab",
        "CollectionsTabOpening",
        "CollectionsTitle",
        "CollectionsWindow",
        "CollectionUnlock",
        "ComboMeterBuildupRules",
        "ComboMeterBurndownRules",
        "CommandStack",
        "CommandTime",
        "ConnectingWindow",
        "ContentSiblingIndex",
        "CoveringBackground",
        "DailyBonusButton",
        "DebugPanel",
        "DelayedCall",
        "DestroyedByBomb",
        "DeterminingTileTypeWindow",
        "DeveloperRefreshable",
        "DeveloperSettings",
        "DirectionalInput",
        "DoNotHideWindowUnderneath",
        "DownloadingWindow",
        "DummyContent",
        "EditorBoardPointerMove",
        "EditorBoardSizeInput",
        "EditorFieldHighlight",
        "EditorInactiveLevelAlphaInput",
        "EditorLevelColoringPickerInput",
        "EditorLevelIndicator",
        "EditorTileSizeInput",
        "EditorTileSizePicker",
        "EffectCamera",
        "EmoticonBar",
        "EmoticonButton",
        "Emoticon",
        "EnabledForFirstTime",
        "ExperienceBar",
        "FailingGameModeStrategy",
        "FilePath",
        "FireGoneAnimating",
        "FireUsed",
        "Force",
        "ForceUse",
        "FrozenTimeCounter",
        "GachaBuy",
        "GameBackground",
        "GameBackgroundModeSettingButton",
        "GameBackgroundModeSwitching",
        "GameBoardsLeftToRandomize",
        "GameCanvas",
        "GameDurationButton",
        "GameInfoUpdateData",
        "GameModeStrategy",
        "GamePosition",
        "GameStartingAnimation",
        "GameTimer",
        "GameUiPrefab",
        "GridInput",
        "HardResetWindow",
        "Hinted",
        "HintRequest",
        "HintRules",
        "HintUsed",
        "Image",
        "InBombExplosion",
        "InGameMessage",
        "InGameWindow",
        "InGameWindowOrder",
        "InitialShopTab",
        "InputBack",
        "InputStatus",
        "InputSystems",
        "Interactive",
        "InteractivityRules",
        "InterfaceText",
        "InTornadoVortex",
        "InventoryWindow",
        "JoinButton",
        "LastBoardEffectTime",
        "LastHintActionTime",
        "LevelDifficulty",
        "LoadBoardInput",
        "LoadFileInput",
        "LoadingBar",
        "LoadMapInput",
        "LobbyCamera",
        "LobbyCanvas",
        "LobbyInput",
        "Locked",
        "Marked",
        "MarkingRules",
        "MatchingHidingObject",
        "MatchingRules",
        "MatchingWindow",
        "MissionResult",
        "MusicClip",
        "NicknameField",
        "OnboardingPointer",
        "OnBoardStartEffectRules",
        "OnDoneTornadoAnimation",
        "OnlineButton",
        "OpenedWindow",
        "OpenEmoticonBarButton",
        "OutOfCoinsWindow",
        "Parameters",
        "ParentSetter",
        "PendingTriggeredPowerUps",
        "PersistBoardSerialization",
        "PlaneStartingAnimation",
        "PlayableSequence",
        "PlayerAvatarPicture",
        "PlayerLastCommandTime",
        "PlaySound",
        "Position",
        "PowerUpButton",
        "PowerUpCooldown",
        "PowerUpsUsedDuringMission",
        "PowerUpType",
        "PowerUpUsed",
        "PrematchingWindow",
        "PreparedBoards",
        "PreviousScene",
        "QuickMissionView",
        "RaceOrderUi",
        "RaceTrackUi",
        "RandomizeMapTilesToggle",
        "RankingHolder",
        "RankingPosition",
        "Refreshable",
        "RemainingMovesCounter",
        "RemainingTimeCounter",
        "RequiredHardCurrencyToMakePurchase",
        "ReshuffleUsed",
        "Reshuffling",
        "ResourceLabel",
        "ResourcesBar",
        "ResourceUsed",
        "ResultWindow",
        "ReverseCommandInput",
        "RewardGachaIcon",
        "RewardPointsBar",
        "RoomView",
        "SaveFileInput",
        "ScallableUIBackground",
        "SceneLoader",
        "SceneSystems",
        "ScoreBuildupModeRules",
        "ScoreLabel",
        "ScoringRules",
        "Scrollable",
        "SerializedData",
        "SettingsButton",
        "SettingsWindow",
        "Shadow",
        "Shop",
        "ShopTabsToDisable",
        "ShowingPowerUpPayAnimation",
        "SpawnedRooms",
        "SpotButton",
        "SpotManager",
        "SpotsList",
        "SpotsListOpening",
        "SpotView",
        "Stain",
        "StainUsed",
        "StrategyView",
        "SwitchingGameDuration",
        "Tile",
        "TileCounter",
        "TileInput",
        "TileMatchingRules",
        "TileModifiers",
        "TilesCountRules",
        "TilesWithSameSymbolCounter",
        "TipsField",
        "TitleTranslationKey",
        "ToExecuteCommand",
        "Tooltip",
        "TornadoAnimationEffectRules",
        "TornadoObject",
        "TornadoUsed",
        "TranslationKey",
        "TreasureWindow",
        "UIBar",
        "UICamera",
        "UpdateSpotView",
        "UserInterface",
        "UsingOnMyself",
        "View",
        "WindowBuilder",
        "WindowButtons",
        "Window",
        "WindowContent",
        "WindowCreating",
        "WindowSize",
        "WindowType",
        "WispParticles",
        "WithdrawableWindow"
    };

    /// <summary>
    /// Holds the System.Type for each index in constant order; for example, componentTypes[36] is
    /// Mahjong.Server.PlayerComponent. typeof is resolved when this file compiles, so a renamed or
    /// deleted class fails the build here rather than at lookup. Like componentNames, the field
    /// cannot be reassigned, but its public elements can be replaced at runtime.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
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
        typeof(Mahjong.Client.ActivatableComponent),
        typeof(Mahjong.Shared.ActiveComponent),
        typeof(Mahjong.Client.AdditionalComponentsComponent),
        typeof(Mahjong.Client.AFKMarkedComponent),
        typeof(Mahjong.Client.AnimatedBarComponent),
        typeof(Mahjong.Client.AnimatingComponent),
        typeof(Mahjong.Client.AnimationComponent),
        typeof(Mahjong.Client.AnimationSequenceComponent),
        typeof(Mahjong.Client.ApplyInputComponent),
        typeof(Mahjong.Client.AssetsToLoadComponent),
        typeof(Mahjong.Client.AudioSourceComponent),
        typeof(Mahjong.Client.AutoCollectUsedComponent),
        typeof(Mahjong.Client.AutoPlayComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.Popups.Contents.BlockedContentComponent),
        typeof(Mahjong.Client.BoardBackgroundPrefabComponent),
        typeof(Mahjong.Client.BoardCameraComponent),
        typeof(Mahjong.Client.BoardEffectIconComponent),
        typeof(Mahjong.Client.BoardGridComponent),
        typeof(Mahjong.Client.BoardGridRendererComponent),
        typeof(Mahjong.Client.BoardNumberHolderComponent),
        typeof(Mahjong.Client.BoardPaddingComponent),
        typeof(Mahjong.Client.BombUsedComponent),
        typeof(Mahjong.Client.BriefingContentComponent),
        typeof(Mahjong.Client.BriefingOpeningComponent),
        typeof(Mahjong.Shared.BuildingBoardRulesComponent),
        typeof(Mahjong.Client.BuyingBonusPowerUpsButtonComponent),
        typeof(Mahjong.Client.BuyingGachaButtonComponent),
        typeof(Mahjong.Client.CameraOffsetComponent),
        typeof(Mahjong.Client.CastleViewComponent),
        typeof(Mahjong.Client.ChangeSceneInputComponent),
        typeof(Mahjong.Client.ChooseGameplayTypeButtonComponent),
        typeof(Mahjong.Client.ChoosingGameplayTypeComponent),
        typeof(Mahjong.Shared.ClearBoardInputComponent),
        typeof(Mahjong.Client.ClearingComponent),
        typeof(Mahjong.Client.CloseButtonComponent),
        typeof(Mahjong.Client.CloseWindowComponent),
        typeof(Mahjong.Shared.CollectedComponent),
        typeof(Mahjong.Client.CollectedDailyBonusComponent),
        typeof(Mahjong.Shared.CollectingRulesComponent),
        typeof(Mahjong.Client.CollectionsButtonComponent),
        typeof(Mahjong.Client.CollectionsTabButtonComponent),
        typeof(Mahjong.Client.CollectionsTabComponent),
        typeof(Mahjong.Client.CollectionsTabOpeningComponent),
        typeof(Mahjong.Client.CollectionsTitleComponent),
        typeof(Mahjong.Client.CollectionsWindowComponent),
        typeof(Mahjong.Client.CollectionUnlockComponent),
        typeof(Mahjong.Shared.ComboMeterBuildupRules),
        typeof(Mahjong.Shared.ComboMeterBurndownRulesComponent),
        typeof(Mahjong.Shared.CommandStackComponent),
        typeof(Mahjong.Shared.CommandTimeComponent),
        typeof(Mahjong.Client.ConnectingWindowComponent),
        typeof(Mahjong.Client.ContentSiblingIndexComponent),
        typeof(Mahjong.Client.CoveringBackgroundComponent),
        typeof(Mahjong.Client.DailyBonusButtonComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.DeveloperMode.DebugPanelComponent),
        typeof(Mahjong.Client.DelayedCallComponent),
        typeof(Mahjong.Client.DestroyedByBombComponent),
        typeof(Mahjong.Client.Editor.DeterminingTileTypeWindowComponent),
        typeof(Mahjong.Client.DeveloperRefreshableComponent),
        typeof(Mahjong.Client.DeveloperSettingsComponent),
        typeof(Mahjong.Client.DirectionalInputComponent),
        typeof(MahjongTaleClient.SharedScripts.Systems.UserInterface.DoNotHideWindowUnderneath),
        typeof(Mahjong.Client.DownloadingWindowComponent),
        typeof(MahjongTaleClient.SharedScripts.Systems.UserInterface.DummyContentComponent),
        typeof(Mahjong.Client.Editor.EditorBoardPointerMoveComponent),
        typeof(Mahjong.Client.Editor.EditorBoardSizeInputComponent),
        typeof(Mahjong.Client.Editor.EditorFieldHighlightComponent),
        typeof(Mahjong.Shared.EditorInactiveLevelAlphaInputComponent),
        typeof(Assets.Scripts.SharedScripts.Components.Input.EditorLevelColoringPickerInputComponent),
        typeof(Mahjong.Client.Editor.EditorLevelIndicatorComponent),
        typeof(Mahjong.Client.Editor.EditorTileSizeInputComponent),
        typeof(Mahjong.Client.Editor.EditorTileSizePickerComponent),
        typeof(Mahjong.Client.EffectCameraComponent),
        typeof(Mahjong.Client.EmoticonBarComponent),
        typeof(Mahjong.Client.EmoticonButtonComponent),
        typeof(Mahjong.Shared.EmoticonComponent),
        typeof(Mahjong.Client.EnabledForFirstTimeComponent),
        typeof(Mahjong.Client.ExperienceBarComponent),
        typeof(MahjongTaleClient.Components.Gameplay.FailingGameModeStrategyComponent),
        typeof(Mahjong.Shared.FilePathComponent),
        typeof(Mahjong.Client.FireGoneAnimatingComponent),
        typeof(Mahjong.Client.FireUsedComponent),
        typeof(MahjongTaleClient.Components.Physics.ForceComponent),
        typeof(Assets.Scripts.SharedScripts.Components.Gameplay.PowerUps.ForceUseComponent),
        typeof(MahjongTaleClient.Components.Gameplay.GameModes.FrozenTimeCounterComponent),
        typeof(Mahjong.Client.GachaBuyComponent),
        typeof(Mahjong.Client.GameBackgroundComponent),
        typeof(Mahjong.Client.GameBackgroundModeSettingButtonComponent),
        typeof(Mahjong.Client.GameBackgroundModeSwitchingComponent),
        typeof(Mahjong.Server.GameBoardsLeftToRandomizeComponent),
        typeof(Mahjong.Client.GameCanvasComponent),
        typeof(Mahjong.Client.GameDurationButtonComponent),
        typeof(Mahjong.Server.GameInfoUpdateDataComponent),
        typeof(MahjongTaleClient.Components.Gameplay.GameModes.GameModeStrategyComponent),
        typeof(Mahjong.Client.GamePositionComponent),
        typeof(Mahjong.Client.GameStartingAnimationComponent),
        typeof(Mahjong.Shared.GameTimerComponent),
        typeof(Mahjong.Client.GameUiPrefabComponent),
        typeof(Mahjong.Shared.GridInputComponent),
        typeof(Mahjong.Client.HardResetWindowComponent),
        typeof(Mahjong.Shared.HintedComponent),
        typeof(Mahjong.Shared.HintRequestComponent),
        typeof(Mahjong.Client.HintRulesComponent),
        typeof(Mahjong.Client.HintUsedComponent),
        typeof(Mahjong.Client.ImageComponent),
        typeof(Mahjong.Client.InBombExplosionComponent),
        typeof(Assets.Scripts.SharedScripts.Components.Gameplay.InGameMessageComponent),
        typeof(MahjongTaleClient.SharedScripts.Systems.UserInterface.InGameWindowComponent),
        typeof(MahjongTaleClient.SharedScripts.Systems.UserInterface.InGameWindowOrderComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow.InitialShopTabComponent),
        typeof(Mahjong.Client.InputBackComponent),
        typeof(Mahjong.Client.InputStatusComponent),
        typeof(Mahjong.Client.InputSystemsComponent),
        typeof(Mahjong.Shared.InteractiveComponent),
        typeof(Mahjong.Shared.InteractivityRulesComponent),
        typeof(Mahjong.Client.InterfaceTextComponent),
        typeof(Mahjong.Client.InTornadoVortexComponent),
        typeof(Mahjong.Client.InventoryWindowComponent),
        typeof(Mahjong.Client.JoinButtonComponent),
        typeof(Mahjong.Server.LastBoardEffectTimeComponent),
        typeof(Mahjong.Client.LastHintActionTimeComponent),
        typeof(Mahjong.Client.LevelDifficultyComponent),
        typeof(Mahjong.Shared.LoadBoardInputComponent),
        typeof(Mahjong.Shared.LoadFileInputComponent),
        typeof(Mahjong.Client.LoadingBarComponent),
        typeof(Mahjong.Client.LoadMapInputComponent),
        typeof(MahjongTaleClient.Components.Lobby.LobbyCameraComponent),
        typeof(Mahjong.Client.LobbyCanvasComponent),
        typeof(MahjongTaleClient.Components.Input.LobbyInputComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.Gameplay.Tile.LockedComponent),
        typeof(Mahjong.Shared.MarkedComponent),
        typeof(Mahjong.Shared.MarkingRulesComponent),
        typeof(Mahjong.Client.MatchingHidingObjectComponent),
        typeof(Mahjong.Shared.MatchingRulesComponent),
        typeof(Mahjong.Client.MatchingWindowComponent),
        typeof(Mahjong.Client.MissionResultComponent),
        typeof(Mahjong.Client.MusicClipComponent),
        typeof(Mahjong.Client.NicknameFieldComponent),
        typeof(MahjongTaleClient.Components.Gameplay.Onboarding.OnboardingPointerComponent),
        typeof(Mahjong.Shared.OnBoardStartEffectRulesComponent),
        typeof(Mahjong.Client.OnDoneTornadoAnimationComponent),
        typeof(Mahjong.Client.OnlineButtonComponent),
        typeof(Mahjong.Client.OpenedWindowComponent),
        typeof(Mahjong.Client.OpenEmoticonBarButtonComponent),
        typeof(MahjongTaleClient.SharedScripts.Systems.UserInterface.OutOfCoinsWindowComponent),
        typeof(Mahjong.Client.ParametersComponent),
        typeof(Mahjong.Client.ParentSetterComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.Gameplay.PowerUps.PendingTriggeredPowerUpsComponent),
        typeof(Mahjong.Client.PersistBoardSerializationComponent),
        typeof(Mahjong.Client.PlaneStartingAnimationComponent),
        typeof(Assets.Scripts.SharedScripts.Components.PlayableSequenceComponent),
        typeof(Mahjong.Client.PlayerAvatarPictureComponent),
        typeof(Mahjong.Client.PlayerLastCommandTimeComponent),
        typeof(Mahjong.Client.PlaySoundComponent),
        typeof(Mahjong.Shared.PositionComponent),
        typeof(Mahjong.Client.PowerUpButtonComponent),
        typeof(Mahjong.Shared.PowerUpCooldownComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.Gamestate.PowerUps.PowerUpsUsedDuringMissionComponent),
        typeof(Mahjong.Client.PowerUpTypeComponent),
        typeof(Mahjong.Client.PowerUpUsedComponent),
        typeof(Mahjong.Client.PrematchingWindowComponent),
        typeof(Mahjong.Shared.PreparedBoardsComponent),
        typeof(Mahjong.Client.PreviousSceneComponent),
        typeof(Mahjong.Client.QuickMissionViewComponent),
        typeof(Mahjong.Client.RaceOrderUiComponent),
        typeof(Mahjong.Client.RaceTrackUiComponent),
        typeof(Mahjong.Client.Editor.RandomizeMapTilesToggleComponent),
        typeof(Mahjong.Client.RankingHolderComponent),
        typeof(Mahjong.Client.RankingPositionComponent),
        typeof(Mahjong.Client.RefreshableComponent),
        typeof(MahjongTaleClient.Components.Gameplay.GameModes.RemainingMovesCounterComponent),
        typeof(MahjongTaleClient.Components.Gameplay.GameModes.RemainingTimeCounterComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.Popups.Contents.RequiredHardCurrencyToMakePurchaseComponent),
        typeof(Mahjong.Shared.ReshuffleUsedComponent),
        typeof(Mahjong.Client.ReshufflingComponent),
        typeof(Mahjong.Client.ResourceLabelComponent),
        typeof(Mahjong.Client.ResourcesBarComponent),
        typeof(Mahjong.Client.ResourceUsedComponent),
        typeof(Mahjong.Client.ResultWindowComponent),
        typeof(Mahjong.Shared.ReverseCommandInputComponent),
        typeof(Mahjong.Client.RewardGachaIconComponent),
        typeof(Mahjong.Client.RewardPointsBarComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.Lobby.RoomViewComponent),
        typeof(Mahjong.Client.Editor.SaveFileInputComponent),
        typeof(Mahjong.Client.ScallableUIBackgroundComponent),
        typeof(Mahjong.Client.SceneLoaderComponent),
        typeof(Mahjong.Shared.SceneSystemsComponent),
        typeof(Mahjong.Shared.ScoreBuildupModeRulesComponent),
        typeof(Mahjong.Client.ScoreLabelComponent),
        typeof(Mahjong.Shared.ScoringRulesComponent),
        typeof(Mahjong.Client.ScrollableComponent),
        typeof(Mahjong.Shared.SerializedDataComponent),
        typeof(Mahjong.Client.SettingsButtonComponent),
        typeof(Mahjong.Client.SettingsWindowComponent),
        typeof(Mahjong.Shared.ShadowComponent),
        typeof(Assets.Scripts.SharedScripts.Components.Shop.ShopComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow.ShopTabsToDisableComponent),
        typeof(Mahjong.Client.ShowingPowerUpPayAnimationComponent),
        typeof(Mahjong.Client.SpawnedRoomsComponent),
        typeof(Mahjong.Client.SpotButtonComponent),
        typeof(Mahjong.Client.SpotManagerComponent),
        typeof(Mahjong.Client.SpotsListComponent),
        typeof(Mahjong.Client.SpotsListOpeningComponent),
        typeof(Mahjong.Client.SpotViewComponent),
        typeof(Mahjong.Client.StainComponent),
        typeof(Mahjong.Client.StainUsedComponent),
        typeof(MahjongTaleClient.Components.Gameplay.GameModes.StrategyViewComponent),
        typeof(Mahjong.Client.SwitchingGameDurationComponent),
        typeof(Mahjong.Shared.TileComponent),
        typeof(Mahjong.Client.Editor.TileCounterComponent),
        typeof(Mahjong.Shared.TileInputComponent),
        typeof(Mahjong.Shared.TileMatchingRulesComponent),
        typeof(Mahjong.Shared.TileModifiersComponent),
        typeof(Mahjong.Shared.TilesCountRulesComponent),
        typeof(Mahjong.Client.Editor.TilesWithSameSymbolCounterComponent),
        typeof(Mahjong.Client.TipsFieldComponent),
        typeof(Mahjong.Client.TitleTranslationKeyComponent),
        typeof(Mahjong.Shared.ToExecuteCommandComponent),
        typeof(Mahjong.Client.TooltipComponent),
        typeof(Mahjong.Client.TornadoAnimationEffectRulesComponent),
        typeof(Mahjong.Client.TornadoObjectComponent),
        typeof(Mahjong.Client.TornadoUsedComponent),
        typeof(Mahjong.Client.TranslationKeyComponent),
        typeof(Mahjong.Client.TreasureWindowComponent),
        typeof(Mahjong.Client.UIBarComponent),
        typeof(Mahjong.Client.UICameraComponent),
        typeof(Mahjong.Client.UpdateSpotViewComponent),
        typeof(Mahjong.Client.UserInterfaceComponent),
        typeof(MahjongTaleClient.SharedScripts.Components.Gameplay.PowerUps.UsingOnMyselfComponent),
        typeof(Mahjong.Shared.ViewComponent),
        typeof(Mahjong.Client.WindowBuilderComponent),
        typeof(Mahjong.Client.WindowButtonsComponent),
        typeof(Mahjong.Client.WindowComponent),
        typeof(Mahjong.Client.WindowContentComponent),
        typeof(Mahjong.Client.WindowCreatingComponent),
        typeof(Mahjong.Client.WindowSizeComponent),
        typeof(Mahjong.Client.WindowTypeComponent),
        typeof(Mahjong.Client.WispParticlesComponent),
        typeof(Mahjong.Client.WithdrawableWindowComponent)
    };
}
