/*
 * Prepares client popup and window tests: it boots a ClientRig with the window-building prefabs,
 * fakes prefabs by filling their serialized fields with blank children through reflection, reads
 * and writes private fields, and opens windows through the entities the game itself uses. It also
 * seeds the persistent and scene pools with castle progress, a simple board, shop configuration,
 * inventory and connection settings. Each helper that creates entities then calls rig.Frame, so a
 * booted rig is needed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.Network;
using MahjongTaleClient.UnityScripts.Popups.Contents;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages.Gamestate.Content;
using MahjongTaleLogic.Communication.Messages.Gamestate.Shop;
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using SharedScripts.Components.GlobalConfig;
using UnityEngine;
using P = PersistentComponentIds;
using S = SceneComponentIds;

namespace MahjongTale.Tests.Client
{
    // Prefabs as Unity loads them, and the state the missing lobby and game board hold.
    public static class PopupsRig
    {
        /// <summary>
        /// Non-public fields are included so private [SerializeField] members are found.
        /// </summary>
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // The prefabs most windows need.
        public static ClientRig Boot()
        {
            // Empty content and layout dictionaries mean a test only provides the contents it
            // registers, for example through Build.
            var rig = new ClientRig().Boot();
            rig.Prefabs.WindowBuilder = Prefab<WindowBuilderBehaviour>().gameObject;
            rig.Prefabs.windowContent = new PrefabsComponent.DictionaryOfWindowContents();
            rig.Prefabs.windowsElements = new PrefabsComponent.DictionaryOfWindowLayoutElements();
            rig.Prefabs.InGameWindows.OutOfHardCurrencyWindow = Prefab<OutOfCoinsWindowBehaviour>().gameObject;
            return rig;
        }

        // A prefab of T whose serialized object fields point at blank children named after them.
        public static T Prefab<T>(Action<T, GameObject> more = null) where T : MonoBehaviour
        {
            // Wiring runs before the extra setup, so the callback can reach or replace the wired
            // children.
            return ClientRig.Prefab<T>((behaviour, root) =>
            {
                Wire(behaviour, root);
                if (more != null) more(behaviour, root);
            });
        }

        public static T Part<T>(GameObject parent, string name) where T : MonoBehaviour
        {
            var part = ClientRig.Child(parent, name).AddComponent<T>();
            Wire(part, part.gameObject);
            return part;
        }

        /// <summary>
        /// Every field marked SerializeField whose type derives from UnityEngine.Object gets a
        /// child named after the field; GetFields with these flags does not return private fields
        /// declared on base classes.
        /// </summary>
        private static void Wire(MonoBehaviour behaviour, GameObject root)
        {
            foreach (var field in behaviour.GetType().GetFields(Fields)
                         .Where(f => f.IsDefined(typeof(SerializeField), false) && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
            {
                var child = ClientRig.Child(root, field.Name);
                // A GameObject field takes the child, a Transform field takes its transform, and
                // any other type gets a component of that type added to the child through a
                // reflected AddComponent call.
                field.SetValue(behaviour, field.FieldType == typeof(GameObject) ? child : field.FieldType == typeof(Transform) ? child.transform
                    : typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(field.FieldType).Invoke(child, null));
            }
        }

        // A serialized or private field, as Unity's serializer sets it.
        public static TF Get<TF>(object target, string field)
        {
            return (TF)Find(target, field).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            Find(target, field).SetValue(target, value);
        }

        private static FieldInfo Find(object target, string field)
        {
            // Climbs base types until the field appears, so private fields declared on base
            // classes are reached; a name no type declares ends with a null type and a
            // NullReferenceException.
            var type = target.GetType();
            while (type.GetField(field, Fields) == null) type = type.BaseType;
            return type.GetField(field, Fields);
        }

        public static string[] Texts(Component window, params string[] fields)
        {
            // Every named field must hold a UI Text.
            return fields.Select(field => Get<UnityEngine.UI.Text>(window, field).text).ToArray();
        }

        // Whether the object a serialized field points at is shown.
        public static bool Shown(object target, string field)
        {
            var value = Get<object>(target, field);
            // Uses activeInHierarchy, so an object under a hidden parent counts as not shown.
            return ((value as GameObject) ?? ((Component)value).gameObject).activeInHierarchy;
        }

        // An in-game window as the game opens one: an InGameWindow entity, opened by InGameWindowManagementSystem.
        public static T Open<T>(ClientRig rig, T prefab, Action<Entity> with = null) where T : MonoBehaviour
        {
            var entity = Pools.scene.CreateEntity().AddInGameWindow(prefab.gameObject);
            if (with != null) with(entity);
            rig.Frame();
            // Returns null when the frame gave the entity no View, meaning no window was opened.
            return entity.HasComponent(S.View) ? entity.view.gameObject.GetComponent<T>() : null;
        }

        // A window with a content as the game asks for one: a WindowCreating entity for WindowBuildingSystem.
        public static WindowBuilderBehaviour Build(ClientRig rig, WindowContentType type, MonoBehaviour content)
        {
            // Registers the content prefab for its type; the window is titled with IDS_LEVEL.
            rig.Prefabs.windowContent[type] = content.gameObject;
            var entity = Pools.scene.CreateEntity().IsWindowCreating(true).AddTranslationKey("IDS_LEVEL").AddWindowContent(type);
            rig.Frame();
            return (WindowBuilderBehaviour)entity.window.window;
        }

        public static List<TC> All<TC>(Pool pool, int index)
        {
            // Returns the component instances of index from every entity in the pool that has it.
            return pool.GetEntities(Matcher.AllOf(index)).Select(e => (TC)e.GetComponent(index)).ToList();
        }

        public static List<AnalyticsParameters> Events(EventName name)
        {
            return All<AnalyticsEventComponent>(Pools.persistent, P.AnalyticsEvent).Where(e => e.name == name).Select(e => e.parameters).ToList();
        }

        // Room 0: intro, done, current (1 of 2 missions done; next: id 6) and locked spots; bomb 30, reshuffle 20.
        public static MissionConfiguration Castle(params GameModeStrategyType[] strategies)
        {
            // The current mission gets one strategy configuration per type passed in.
            var current = new MissionConfiguration { GlobalId = 6, Strategies = strategies.Select(s => new GameModeStrategyConfiguration { Type = s }).ToList() };
            // Four spots with one mission each; the first three unlock at 0 points and the last at
            // 100.
            var spots = Enumerable.Range(0, 4).Select(i => new SpotConfiguration { ProgressPointsToUnlock = i < 3 ? 0 : 100,
                Missions = new List<MissionConfiguration> { new MissionConfiguration() } }).ToList();
            // Spot 2 gets a second mission, so with one completed it is the current spot and the
            // next mission is id 6.
            spots[2].Missions.Add(current);
            // Ten progress points; spots 0 to 2 have one completed mission and spot 3 none.
            var progress = new RoomProgress { ProgressPoints = 10, Spots = new[] { 1, 1, 1, 0 }.Select(done => new SpotProgress { CompletedMissions = done }).ToList() };
            Pools.persistent.GetSingleEntity(PersistentMatcher.CurrentPlayer).ReplaceCurrentRoom(0).ReplaceCurrentSpot(2)
                .ReplacePlayerProgress(new CastleProgress { Rooms = new List<RoomProgress> { progress } });
            Pools.persistent.CreateEntity().AddComponent(P.GlobalConfig, new GlobalConfigComponent
            {
                castleConfig = new CastleConfiguration { Rooms = new List<RoomConfiguration> { new RoomConfiguration { Spots = spots } } },
                InGamePowerUpsPrices = new Dictionary<PowerUpType, int> { { PowerUpType.Bomb, 30 }, { PowerUpType.Reshuffle, 20 } }
            });
            return current;
        }

        // Collecting takes matchesToCollect tiles; tiles of these types side by side, the first ones interactive.
        public static void Board(int matchesToCollect, int interactive, params TileType[] types)
        {
            // Only matchesToCollect matters; every check of the stub strategy returns false.
            Pools.scene.CreateEntity().AddComponent(S.CollectingRules, new CollectingRulesComponent { collectingStrategy = new Collecting(matchesToCollect) });
            for (var i = 0; i < types.Length; i++)
            {
                // Tiles are 2 by 2 at x = 2i, touching side by side; for example Board(2, 1, a, b)
                // puts an interactive a at x 0 and a non-interactive b at x 2.
                Pools.scene.CreateEntity().AddComponent(S.Tile, new TileComponent { Type = types[i], sizeX = 2, sizeY = 2 })
                    .AddComponent(S.Position, new PositionComponent { x = 2 * i })
                    .AddComponent(S.Active, new ActiveComponent()).isInteractive = i < interactive;
            }
        }

        private class Collecting : ICollectingStrategy
        {
            public Collecting(int matches) { matchesCountToCollectionConditionFullfilled = matches; }
            public int matchesCountToCollectionConditionFullfilled { get; private set; }
            public bool Collect(List<Entity> entities) { return false; }
            public bool IsCollectionConditionFullfilled(List<Entity> entities) { return false; }
            public bool HaveEnoughtMatchedCounts(List<Entity> entities) { return false; }
            public bool HaveEnoughtMatchedTypes(List<Entity> entities) { return false; }
        }

        // The server's shop configuration and inventory, as the network manager hands them in.
        public static void Shop(ClientRig rig)
        {
            // Builds a hard-currency pack priced in USD whose item name is pack followed by its
            // id.
            Func<int, double, int, int, CashPackConfiguration> pack = (id, value, quantity, bonus) => new CashPackConfiguration
                { Id = id, Item = "pack" + id, ItemInGame = ResourceType.HardCurrency, Value = value, CurrencyCode = "USD", Quantity = quantity, BonusQuantity = bonus };
            // Pack 4 is turned into the one soft-currency pack.
            var soft = pack(4, 0.49, 1000, 0);
            soft.ItemInGame = ResourceType.SoftCurrency;
            Pools.persistent.CreateEntity().AddShopConfigurationMessage(new ShopConfigurationMessage
            {
                CashPacks = new List<CashPackConfiguration> { pack(3, 19.99, 500, 100), soft, pack(1, 0.99, 50, 0), pack(2, 4.99, 100, 20) },
                GachaPrices = new Dictionary<GachaType, int>(), InGameRecovery = new InGameRecoveryConfiguration { RecoveryCost = 40, RecoveryMoves = 5, RecoveryTime = 90 }
            });
            rig.Frame();
        }

        public static void Coins(ClientRig rig, int hardCurrency)
        {
            // Energy is fixed at 5; only hard currency varies between tests.
            Pools.persistent.CreateEntity().AddInventoryUpdateMessage(new InventoryUpdateMessage { HardCurrency = hardCurrency, EnergyPoints = 5 });
            rig.Frame();
        }

        // The developer settings for the rig's stand-in server; now: connects with them.
        public static void Connect(ClientRig rig, bool now = true)
        {
            // Host and port point at the loopback address and the port of the rig's server; the
            // player id is fixed at 5.
            PlayerPrefs.SetString(ClientNetworkManager.SERVER_HOST, "127.0.0.1");
            PlayerPrefs.SetString(ClientNetworkManager.SERVER_PORTS, rig.Server.Port.ToString());
            PlayerPrefs.SetInt(ClientNetworkManager.PLAYER_ID, 5);
            // With now false only the settings are written.
            if (!now) return;
            ClientConnectionUtility.InitiateConnectionToServer(false);
            // Runs the rig until the network manager reports full initialization.
            rig.RunUntil(() => rig.NetworkManager.FullyInitialized, "full initialization");
        }
    }
}
