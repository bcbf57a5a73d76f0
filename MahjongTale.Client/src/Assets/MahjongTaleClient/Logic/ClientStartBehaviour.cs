/*
 * Boots the client and drives it frame by frame. Awake builds the persistent state that the
 * systems read. It then constructs every system, and each constructor subscribes to pool groups.
 * Only after that does it raise the translations request, so the loading system sees it. Start
 * connects release builds one frame later. Update runs the reactive systems in array order, then
 * the in-game window manager, then the seconds counter. An entity that one system raises is
 * therefore handled by a later system in the same frame.
 */
using System.Collections;
using System.IO;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.Configuration;
using MahjongTaleClient.SharedScripts.Systems;
using MahjongTaleClient.SharedScripts.Systems.Game.Gameplay.PowerUps;
using MahjongTaleClient.SharedScripts.Systems.Network;
using MahjongTaleClient.SharedScripts.Systems.Onboarding;
using MahjongTaleClient.SharedScripts.Systems.Shop;
using MahjongTaleClient.SharedScripts.Systems.Translations;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using Newtonsoft.Json;
using UnityEngine;
using UnityScripts.Logic;

namespace MahjongTaleClient {
    /// <summary>
    /// The client's start, on a GameObject of the boot scene: creates what the scripts expect to find (the coroutine
    /// runner, the main thread dispatcher, the local config from StreamingAssets, the boot scene's settings, the current
    /// player, the request for the translated texts), connects a release build, and runs the systems every frame.
    /// </summary>
    public class ClientStartBehaviour : MonoBehaviour {
        /// <summary>
        /// Read from StreamingAssets in Awake. If the file is missing, File.ReadAllText throws, and
        /// Awake stops before any system is built.
        /// </summary>
        private const string LOCAL_CONFIG_FILE = "LocalConfig.json";
        private const string FORCE_UPDATE_TITLE_KEY = "IDS_FORCE_UPDATE";
        private const string POWER_UPS_MIGRATION_TITLE_KEY = "IDS_POWER_UPS_MIGRATION";

        // Set on the boot scene, as the prefabs are set on PrefabsEntityCreatorBehaviour.
        public SoundsComponent sounds;
        public AppDetailsComponent appDetails;
        public NicknameSettingsComponent nicknameSettings;

        /// <summary>
        /// Executed in this order on every Update, so the order decides which reactions land in the
        /// same frame.
        /// </summary>
        private ReactiveSystem[] _reactiveSystems;
        private InGameWindowManagementSystem _inGameWindowManagementSystem;
        private SecondsElapsedSystem _secondsElapsedSystem;

        private void Awake() {
            DontDestroyOnLoad(gameObject);
            Pools.persistent.SetCoroutineRunner(gameObject.AddComponent<CoroutineRunner>());
            gameObject.AddComponent<UnityMainThreadDispatcher>();

            var localConfigPath = Path.Combine(Application.streamingAssetsPath, LOCAL_CONFIG_FILE);
            Pools.persistent.SetLocalConfig(JsonConvert.DeserializeObject<LocalConfig>(File.ReadAllText(localConfigPath)));

            Pools.persistent.CreateEntity()
                .AddComponent(PersistentComponentIds.Sounds, sounds)
                .AddComponent(PersistentComponentIds.AppDetails, appDetails)
                .AddComponent(PersistentComponentIds.NicknameSettings, nicknameSettings);

            // The profile and collections systems fetch this entity with GetSingleEntity and call
            // Replace on it, so it must exist before their messages arrive.
            Pools.persistent.CreateEntity()
                .IsCurrentPlayer(true)
                .AddPlayerId(0);

            // The two WindowContentOpeningSystem instances come before WindowBuildingSystem. A
            // window requested by a server message is therefore collected and built within one
            // Update.
            _reactiveSystems = new ReactiveSystem[] {
                new TranslationsLoadingSystem(),
                new MessageSendingSystem(),
                new ShopConfigurationProcessingSystem(),
                new InventoryUpdateProcessingSystem(),
                new ProfileUpdateProcessingSystem(),
                new PlayersCollectionsProcessingSystem(),
                new UseInGamePowerUpMessageProcessingSystem(),
                new InGameRecoveryMessageProcessingSystem(),
                new GachaBuyingSystem(),
                new ReconnectingSystem(),
                new DeveloperRefreshingSystem(),
                new WindowContentOpeningSystem(PersistentMatcher.ClientUpgradeRequiredMessage, WindowContentType.ForceUpdate, FORCE_UPDATE_TITLE_KEY),
                new WindowContentOpeningSystem(PersistentMatcher.PlayerPowerUpsMigrationMessage, WindowContentType.PowerUpsMigration, POWER_UPS_MIGRATION_TITLE_KEY),
                new WindowBuildingSystem(),
                new OverlayOnboardingInitializationSystem(),
                new DialogOnboardingInitializationSystem()
            };
            // Its window lists are static. Its constructor removes the removal handler before
            // adding it, so a second instance does not register the handler twice.
            _inGameWindowManagementSystem = new InGameWindowManagementSystem();
            _secondsElapsedSystem = new SecondsElapsedSystem();
            // Created last, because a ReactiveSystem collects only through OnEntityAdded on a
            // group it subscribed to in its constructor. If this entity were raised before
            // TranslationsLoadingSystem existed, the texts would never load. As it is, they load
            // on the first Update.
            Pools.persistent.CreateEntity()
                .IsUpdateTranslationsFromStreamingAssets(true);
        }

        // A release build signs in and connects once the network manager has started.
        private IEnumerator Start() {
            yield return null;
            // Debug builds, the editor included, skip the automatic connection. The true argument
            // turns on auto login.
            if (!ClientConnectionUtility.IsDeveloperBuild()) {
                ClientConnectionUtility.InitiateConnectionToServer(true);
            }
        }

        private void Update() {
            foreach (var system in _reactiveSystems) {
                system.Execute();
            }

            _inGameWindowManagementSystem.Execute();
            _secondsElapsedSystem.Execute();
        }
    }
}
