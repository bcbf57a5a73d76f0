/*
 * Drives the client's connection flow end to end through a ClientRig and its scripted server. The
 * tests cover the developer server settings kept in PlayerPrefs, sign-in in development and
 * release builds, and failed sign-ins. They also cover how server messages are turned into
 * persistent-pool entities, how queued messages behave across a reconnect, and when the
 * disconnected window opens. Each test boots a rig in a using block and acts through the same
 * behaviours the UI would click. It advances frames with Frame or with RunUntil on a predicate,
 * then asserts on the static Pools, PlayerPrefs, the server log or the windows found in the scene.
 * Server behaviour is scripted with text commands through rig.Server.Execute.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.Network;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages.Gamestate.Connection;
using MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps;
using MahjongTaleLogic.Communication.Messages.Gamestate.Content;
using MahjongTaleLogic.Communication.Pelsara;
using Newtonsoft.Json.Linq;
using Pelsara.Connector;
using UnityEngine;
using UnityEngine.UI;
using UnityScripts.Logic.Network;
using UnityScripts.Popups.Contents;
using Xunit;
using Object = UnityEngine.Object;

namespace MahjongTale.Tests.Client
{
    /// <summary>
    /// Results are read from global state (Pools, PlayerPrefs, Object.FindObjectsOfType, Console)
    /// rather than from the rig, so each assertion sees whatever the client code wrote there.
    /// </summary>
    public class ConnectionTests
    {
        // Server messages with their content, in the order the server would send them. Room 0 is finished, so the
        // player's current room is 1, whose spot 0 is completed and spot 1 locked: the first unlocked spot is 2.
        private static readonly string[] Messages =
        {
            "shop/open_shop_response/1 {\"CashPacks\":[{\"Id\":7,\"Quantity\":100}],\"GachaPrices\":{\"Normal\":30},\"PowerUpsPacks\":{\"HugePack\":{\"PackPrice\":50}},\"InGameRecovery\":{},\"EnergyRefillCost\":12}",
            "player/inventory_update/1 {\"SoftCurrency\":100,\"HardCurrency\":5,\"PlayersPowerUps\":{\"Hint\":2},\"PowerUpPacks\":{\"MediumPack\":1}}",
            "content/profile_updated/1 {\"Nickname\":\"Mei\"}",
            "content/players_collections/1 {\"GachasToClaim\":[{\"Type\":\"Normal\",\"Amount\":2},{\"Type\":\"Super\",\"Amount\":1},{\"Type\":\"Normal\",\"Amount\":1}]}",
            "progress/castle_config/1 {\"CastleConfiguration\":{\"Rooms\":[{\"ProgressPointsToNextRoom\":10,\"Spots\":[{\"Missions\":[{}]}]},{\"ProgressPointsToNextRoom\":100,\"Spots\":[{\"Missions\":[{}]},{\"ProgressPointsToUnlock\":50,\"Missions\":[{}]},{\"Missions\":[{}]}]}]}}",
            "powerups/update_power_ups_prices/1 {\"Prices\":{\"Hint\":9}}",
            "progress/castle_progress/1 {\"CastleProgress\":{\"Rooms\":[{\"ProgressPoints\":10,\"Spots\":[{\"CompletedMissions\":1}]},{\"ProgressPoints\":5,\"Spots\":[{\"CompletedMissions\":1},{},{}]}]}}",
            "content/gacha_content_overviews/1 {\"GachaContentOverviews\":{\"Normal\":{}}}",
            "connection/client_config/1 {\"ClientConfig\":{\"AdGachaOpenInterval\":3}}"
        };

        /// <summary>
        /// Covers the three settings fields and the server dropdown: how saved and typed values
        /// show, which typed values reach PlayerPrefs, and what choosing a preset or pressing the
        /// default button does.
        /// </summary>
        [Fact]
        public void DeveloperServerSettingsShowSaveAndChoose()
        {
            using (var rig = new ClientRig(false).Boot())
            {
                // Ports are saved before the fields exist, so the ports field shows the saved 7100
                // while host and player id show their defaults.
                PlayerPrefs.SetString(ClientNetworkManager.SERVER_PORTS, "7100");
                var fields = new MonoBehaviour[] { Field<HostFieldBehaviour>(), Field<PortsFieldBehaviour>(), Field<PlayerIdFieldBehaviour>() };
                var servers = new GameObject("Servers").AddComponent<ServerChoosingListBehaviour>();
                // Two frames let the fields and the dropdown start up and fill their texts and
                // options before they are read.
                rig.Frame(2);
                // Texts keeps the order of the fields array: host, ports, player id.
                Assert.Equal(new[] { "gameserver.example", "7100", "1" }, Texts(fields));
                Assert.Equal(new[] { "Undefined", "Solid", "Developer1", "Developer2", "Developer3", "Developer4" },
                    servers.GetComponent<Dropdown>().options.Select(option => option.text));

                Type(fields[0], "127.0.0.1");
                Type(fields[1], "7000");
                // A player id that is not a number is not written at all, so the key stays absent.
                Type(fields[2], "abc");
                Assert.False(PlayerPrefs.HasKey(ClientNetworkManager.PLAYER_ID));
                // A negative id is stored as 1 rather than as -3.
                Type(fields[2], "-3");
                Assert.Equal(1, PlayerPrefs.GetInt(ClientNetworkManager.PLAYER_ID));
                Type(fields[2], "42");
                Assert.Equal("127.0.0.1", PlayerPrefs.GetString(ClientNetworkManager.SERVER_HOST));
                Assert.Equal("7000", PlayerPrefs.GetString(ClientNetworkManager.SERVER_PORTS));
                Assert.Equal(42, PlayerPrefs.GetInt(ClientNetworkManager.PLAYER_ID));

                // Option 0 (Undefined) changes nothing, so the typed host stays saved.
                Choose(servers, 0);
                Assert.Equal("127.0.0.1", PlayerPrefs.GetString(ClientNetworkManager.SERVER_HOST));
                // Option 3 is the Developer2 preset; after a frame the three fields show its host,
                // ports and player id.
                Choose(servers, 3);
                rig.Frame();
                Assert.Equal(new[] { "192.168.2.114", "17000", "4463" }, Texts(fields));

                // The default button resets host and player id but leaves ports at the preset's
                // 17000, and also writes the default host back to PlayerPrefs.
                new GameObject("Default").AddComponent<DefaultServerSettingsButtonBehaviour>().OnClick();
                rig.Frame();
                Assert.Equal(new[] { "gameserver.example", "17000", "1" }, Texts(fields));
                Assert.Equal("gameserver.example", PlayerPrefs.GetString(ClientNetworkManager.SERVER_HOST));
            }
        }

        /// <summary>
        /// The plain rig connects through the connect button with player id 5, so the access line
        /// names user 5 and the fixed backdoor session instead of a session from a sign-in answer.
        /// </summary>
        [Fact]
        public void ConnectsAsDevelopmentBuild()
        {
            using (var rig = new ClientRig().Boot())
            {
                Connect(rig);
                Assert.Equal(1, rig.Logged("<- Access user 5 gamestate 5 location '' session 'backdoor-session' group 1"));
                Assert.Equal(1, rig.Logged("connection/init_connection/1 {\"ClientVersion\":\"1.0.0\""));
                // Full initialization is only reached once the global config entity exists in the
                // persistent pool.
                Assert.True(Pools.persistent.hasGlobalConfig);
            }
        }

        /// <summary>
        /// Signs in two ways: through the auto-login button in a debug build, then in a release
        /// build with no click at all. Only the debug build puts IsDevelopmentBuild true into its
        /// messages.
        /// </summary>
        [Fact]
        public void SignsInWithTheAutoLoginButtonAndAsAReleaseBuild()
        {
            using (var rig = new ClientRig().Boot())
            {
                // The saved id 5 plays no part here: AssertSignedIn expects user 1 and the session
                // from the sign-in answer.
                PlayerPrefs.SetInt(ClientNetworkManager.PLAYER_ID, 5);
                new GameObject("AutoLogin").AddComponent<AutoLoginSolidButtonBehaviour>().OnClick();
                rig.RunUntil(() => rig.NetworkManager.FullyInitialized, "full initialization");
                AssertSignedIn(rig);
                Assert.Equal(1, rig.Logged("\"IsDevelopmentBuild\":true"));
            }

            // Booted(release: true) turns Debug.isDebugBuild off before Boot, and the client then
            // signs in by itself.
            using (var rig = Booted(release: true))
            {
                rig.RunUntil(() => rig.NetworkManager.FullyInitialized, "full initialization");
                AssertSignedIn(rig);
                Assert.Equal(0, rig.Logged("\"IsDevelopmentBuild\":true"));
            }
        }

        /// <summary>
        /// Shows that a 503 from sign-in opens an error window and stops, while a 404 is retried
        /// after about five seconds and then succeeds.
        /// </summary>
        [Fact]
        public void A5xxOpensTheAuthFailedWindowAnyOtherFailureRetriesAfter5Seconds()
        {
            using (var rig = Booted())
            {
                // The 503 case ends in an error-type window that carries NetworkError.
                rig.Server.Execute("authfail 503");
                new GameObject("AutoLogin").AddComponent<AutoLoginSolidButtonBehaviour>().OnClick();
                rig.RunUntil(() => Window("IDS_AUTH_FAILED") != null, "the auth-failed window");
                var window = Window("IDS_AUTH_FAILED").WindowEntity;
                Assert.True(window.HasComponent(SceneComponentIds.NetworkError) && window.isOpenedWindow);
                Assert.Equal(WindowType.Error, window.windowType.type);
                // Sixty more frames still show a single sign-in POST and no connection, so the 503
                // path never retries.
                rig.Frame(60);
                Assert.Equal(1, rig.Logged("<- POST /auth/installationId/"));
                Assert.False(rig.NetworkManager.IsConnected);
            }

            using (var rig = Booted())
            {
                rig.Server.Execute("authfail 404");
                new GameObject("AutoLogin").AddComponent<AutoLoginSolidButtonBehaviour>().OnClick();
                rig.RunUntil(() => rig.Logged("-> 404") == 1, "the refused sign-in");
                // The time of the refused answer is taken so the gap to the second POST can be
                // measured.
                var failedAt = Time.time;
                rig.RunUntil(() => rig.Logged("<- POST /auth/installationId/") == 2, "the sign-in again");
                // The bound of 4.9 s leaves a little slack below the five-second delay for frame
                // timing.
                Assert.True(Time.time - failedAt >= 4.9, "retried after " + (Time.time - failedAt) + " s");
                rig.RunUntil(() => rig.NetworkManager.FullyInitialized, "full initialization");
                // After the retry succeeds, no auth-failed window was opened on the way.
                Assert.Null(Window("IDS_AUTH_FAILED"));
            }
        }

        /// <summary>
        /// Sends every message in Messages, then an energy refill answer, and checks where each
        /// value ends up in the persistent pool.
        /// </summary>
        [Fact]
        public void ServerMessagesLandWhereTheClientReadsThem()
        {
            using (var rig = new ClientRig().Boot())
            {
                Connect(rig);
                // Messages go out in array order, so the shop's refill cost of 12 is in place
                // before the refill answer arrives.
                foreach (var message in Messages) rig.Server.Execute("send " + message);
                // Client config is the last message sent and the refill price comes from the
                // first, so waiting for both covers the whole batch.
                rig.RunUntil(() => Pools.persistent.clientConfigEntity != null && Pools.persistent.energyRefillPriceEntity != null, "the messages");
                rig.Server.Execute("send player/energy_refill/1 {\"IsSuccess\":true}");
                // A successful refill is recorded as one analytics event; its Price parameter is
                // checked below.
                rig.RunUntil(() => Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.AnalyticsEvent)).Length == 1, "the energy refill");

                var shop = Pools.persistent.GetSingleEntity(PersistentMatcher.CashPacks);
                Assert.Equal(100, shop.cashPacks.packs[7].Quantity);
                // The shop's GachaPrices of 30 becomes a cost priced in hard currency.
                Assert.Equal(30, shop.gachaCosts.costs[GachaType.Normal].amount);
                Assert.Equal(ResourceType.HardCurrency, shop.gachaCosts.costs[GachaType.Normal].type);
                Assert.Equal(50, Pools.persistent.powerUpsPacks.PowerUpsPacks[PowerUpsPackType.HugePack].PackPrice);
                Assert.True(Pools.persistent.hasInGameRecovery);
                Assert.Equal(12, Pools.persistent.energyRefillPrice.price);
                var inventory = ClientInventoryUtility.GetSingleInventoryEntity();
                Assert.Equal(new[] { 100, 5 }, new[] { inventory.resources.values[ResourceType.SoftCurrency], inventory.resources.values[ResourceType.HardCurrency] });
                Assert.Equal(2, inventory.powerUpsInventory.PowerUps[PowerUpType.Hint]);
                Assert.Equal(1, inventory.powerUpPacksInventory.PowerUpsPacks[PowerUpsPackType.MediumPack]);
                var player = Pools.persistent.GetSingleEntity(PersistentMatcher.CurrentPlayer);
                Assert.Equal("Mei", player.nickname.value);
                // The two Normal entries (2 and 1) are summed into one count of 3; Super keeps its
                // single 1.
                Assert.Equal(3, player.gachasToClaim.gachasToClaimCounts[GachaType.Normal]);
                Assert.Equal(1, player.gachasToClaim.gachasToClaimCounts[GachaType.Super]);
                Assert.Equal(2, Pools.persistent.globalConfig.castleConfig.Rooms.Count);
                Assert.Equal(9, Pools.persistent.globalConfig.InGamePowerUpsPrices[PowerUpType.Hint]);
                Assert.Equal(2, player.playerProgress.castleProgress.Rooms.Count);
                // With room 0 finished, spot 0 of room 1 completed and spot 1 locked, the client
                // puts the player at room 1, spot 2.
                Assert.Equal(new[] { 1, 2 }, new[] { player.currentRoom.roomId, player.currentSpot.spotId });
                Assert.Equal(3, Pools.persistent.clientConfig.ClientConfig.AdGachaOpenInterval);
                Assert.True(Pools.persistent.gachaContentOverview.gachaContentOverviews.ContainsKey(GachaType.Normal));
                var refill = (AnalyticsEventComponent)Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.AnalyticsEvent))[0]
                    .GetComponent(PersistentComponentIds.AnalyticsEvent);
                // The refill event's price is the shop's EnergyRefillCost, since the refill answer
                // itself only carries IsSuccess.
                Assert.Equal(12, refill.parameters["Price"]);
                // All these messages leave exactly one ReceivingServerResponse entity in the pool.
                Assert.Single(Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.ReceivingServerResponse)));

                // later progress leaves the player where the first one put them
                rig.Server.Execute("send progress/castle_progress/1 {\"CastleProgress\":{\"Rooms\":[{\"Spots\":[{}]}]}}");
                // The one-room progress replaces the stored progress, as its room count shows, but
                // the current room and spot stay at 1 and 2.
                rig.RunUntil(() => player.playerProgress.castleProgress.Rooms.Count == 1, "the castle progress");
                Assert.Equal(new[] { 1, 2 }, new[] { player.currentRoom.roomId, player.currentSpot.spotId });
            }
        }

        /// <summary>
        /// Console output is captured so the warnings for unhandled and unknown messages can be
        /// read back.
        /// </summary>
        [Fact]
        public void EveryHandledMessageIsHeld_ARepeatedPayoutIgnored_UnknownAndUnhandledOnesLoggedAndDropped()
        {
            // The real console is kept so the finally block can restore it even when an assertion
            // fails.
            var console = Console.Out;
            var text = new StringWriter();
            // TextWriter.Synchronized serializes writes on the wrapper, so locking on log while
            // reading keeps writes out during the read.
            var log = TextWriter.Synchronized(text);
            Console.SetOut(log);
            try
            {
                using (var rig = new ClientRig().Boot())
                {
                    Connect(rig);
                    // the handlers that keep the message in an entity, found as the network manager finds its handlers
                    var held = typeof(ClientNetworkManager).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(method => method.Name == "HandleMessage").Select(method => method.GetParameters()[0].ParameterType)
                        .Select(type => new { type, index = Array.FindIndex(PersistentComponentIds.componentTypes, c => c.GetField("message")?.FieldType == type) })
                        .Where(handler => handler.index >= 0).ToList();
                    // The floor of 20 makes sure the reflection really found the handlers, so the
                    // loop below cannot pass by checking nothing.
                    Assert.True(held.Count >= 20, held.Count + " handlers");
                    foreach (var handler in held)
                    {
                        // The message id comes from the type's PelsaraMessageAttribute. The filled
                        // content from Messages is sent when one starts with that id, otherwise an
                        // empty JSON object, so every held message type arrives at least once.
                        var id = ((PelsaraMessageAttribute)handler.type.GetCustomAttributes(typeof(PelsaraMessageAttribute), false)[0]).MessageId;
                        rig.Server.Execute("send " + (Messages.FirstOrDefault(m => m.StartsWith(id + " ")) ?? id + " {}"));
                    }

                    // The payout is followed by the server's again command, and the single results
                    // asserted below show a repeated payout creates no second result.
                    rig.Server.Execute("send progress/mission_payout/1 {\"RewardHardCurrency\":3}");
                    rig.Server.Execute("again");
                    // InitializeConnectionMessage has a HandleMessage overload but no holding
                    // component, so it must only produce the no-handler warning.
                    rig.Server.Execute("send connection/init_connection/1 {}");
                    // This update carries only hard currency, yet soft currency stays 100 from the
                    // earlier update.
                    rig.Server.Execute("send player/inventory_update/1 {\"HardCurrency\":7}");
                    // Two inventory entities are expected: one from the loop (which sent the
                    // Messages content) and this one.
                    rig.RunUntil(() => Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.InventoryUpdateMessage)).Length == 2, "the messages");
                    // One more frame lets the payout and inventory handling finish before the
                    // checks.
                    rig.Frame();

                    // the answers to in-game purchases are processed and done with at once
                    var processed = new[] { typeof(UseInGamePowerUpMessage), typeof(UseInGameRecoveryMessage) };
                    // Every held type except the two in-game purchase answers still has at least
                    // one entity.
                    foreach (var handler in held.Where(h => !processed.Contains(h.type))) Assert.True(Pools.persistent.GetEntities(Matcher.AllOf(handler.index)).Length >= 1, handler.type.Name);
                    Assert.Single(Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.PayoutMissionResult)));
                    Assert.Single(Pools.scene.GetEntities(Matcher.AllOf(SceneComponentIds.PayoutMissionResult)));
                    var resources = ClientInventoryUtility.GetSingleInventoryEntity().resources.values;
                    Assert.Equal(new[] { 100, 7 }, new[] { resources[ResourceType.SoftCurrency], resources[ResourceType.HardCurrency] });

                    // The pool's entity count is taken before the unknown message so its handling
                    // can be shown to add nothing.
                    var entities = Pools.persistent.count;
                    // The unknown message is fed straight into the manager's private receive
                    // handler, because the server only sends known message types.
                    typeof(ClientNetworkManager).GetMethod("HandleOnLogicMessageReceived", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(rig.NetworkManager, new object[] { null, new LogicMessageReceivedEventArgs("unknown/message/1", "{}") });
                    rig.Frame();
                    Assert.Equal(entities, Pools.persistent.count);
                    lock (log)
                    {
                        Assert.Contains("Warning: No handler available to process message. " + typeof(InitializeConnectionMessage), text.ToString());
                        Assert.Contains("Warning: Received unknown message from server.", text.ToString());
                    }
                }
            }
            finally
            {
                // Restoring the console here keeps the capture from reaching other tests.
                Console.SetOut(console);
            }
        }

        /// <summary>
        /// Shows that queued messages go out once connected, and that after a dropped connection
        /// the reconnect message is sent before any message that waited.
        /// </summary>
        [Fact]
        public void SendsQueuedMessagesAndAfterAReconnectTheReconnectMessageThenThePendingOnes()
        {
            using (var rig = Booted())
            {
                // Allowing 30 reconnect attempts gives the client room to reconnect after the
                // drop.
                rig.NetworkManager.ReconnectAttempts = 30;
                Connect(rig);
                // The true argument queues the message; it must appear in the server log once
                // connected.
                ClientConnectionUtility.SendMessageToServer(new TranslationsUpdateRequest { Language = "sent" }, true);
                rig.RunUntil(() => rig.Logged("content/translations_update_request/1 {\"Language\":\"sent\"}") == 1, "the queued message");

                rig.Server.Execute("drop 1");
                // While reconnecting, the scene flags the connecting window and exactly one
                // ConnectingWindowBehaviour exists.
                rig.RunUntil(() => Pools.scene.isConnectingWindow && Object.FindObjectsOfType<ConnectingWindowBehaviour>().Length == 1, "the connecting window");
                // Sent while disconnected, this message has to wait for the reconnect.
                ClientConnectionUtility.SendMessageToServer(new TranslationsUpdateRequest { Language = "pending" });
                rig.RunUntil(() => rig.Logged("{\"Language\":\"pending\"}") == 1, "the pending message");
                var log = rig.ServerLog.ToList();
                Assert.Equal(1, rig.Logged("<- GameLogicMessage connection/reconnect/1"));
                // The reconnect line must come earlier in the server log than the pending message.
                Assert.True(log.FindIndex(line => line.Contains("connection/reconnect/1")) < log.FindIndex(line => line.Contains("\"pending\"")));
                // One frame after reconnecting, the connecting window is both unflagged and
                // destroyed.
                rig.Frame();
                Assert.False(Pools.scene.isConnectingWindow);
                Assert.Empty(Object.FindObjectsOfType<ConnectingWindowBehaviour>());
            }
        }

        /// <summary>
        /// With the default reconnect attempts, the drop ends in the disconnected window, which
        /// carries NetworkError, and the client stays disconnected.
        /// </summary>
        [Fact]
        public void WhenTheConnectionCannotComeBackTheDisconnectedWindowOpens()
        {
            using (var rig = Booted())
            {
                Connect(rig);
                rig.Server.Execute("drop 60");
                rig.RunUntil(() => Window(ConnectionUtility.DISCONNECTED_TEXT_KEY) != null, "the disconnected window");
                Assert.True(Window(ConnectionUtility.DISCONNECTED_TEXT_KEY).WindowEntity.HasComponent(SceneComponentIds.NetworkError));
                Assert.False(rig.NetworkManager.IsConnected);
            }
        }

        // The rig with the window prefabs this flow opens, blank where art would be; the prefabs entity made as Unity
        // makes it, with the prefabs creator's field set before its Awake.
        private static ClientRig Booted(bool release = false)
        {
            var rig = new ClientRig();
            // Set before Boot so the boot sees which kind of build it is.
            Debug.isDebugBuild = !release;
            rig.Prefabs.WindowBuilder = PopupsRig.Prefab<WindowBuilderBehaviour>().gameObject;
            rig.Prefabs.ConnectingWindow = ClientRig.Prefab<ConnectingWindowBehaviour>().gameObject;
            // Empty dictionaries mean windows are built with no layout elements or content
            // prefabs.
            rig.Prefabs.windowsElements = new PrefabsComponent.DictionaryOfWindowLayoutElements();
            rig.Prefabs.windowContent = new PrefabsComponent.DictionaryOfWindowContents();
            rig.Boot();
            return rig;
        }

        private static void Connect(ClientRig rig)
        {
            // Host and port point at the rig's server; player id 5 is what the access line then
            // shows for this path.
            PlayerPrefs.SetString(ClientNetworkManager.SERVER_HOST, "127.0.0.1");
            PlayerPrefs.SetString(ClientNetworkManager.SERVER_PORTS, rig.Server.Port.ToString());
            PlayerPrefs.SetInt(ClientNetworkManager.PLAYER_ID, 5);
            new GameObject("Connect").AddComponent<ConnectButtonBehaviour>().OnClick();
            rig.RunUntil(() => rig.NetworkManager.FullyInitialized, "full initialization");
        }

        // Connected to the host, ports, user and session that the stand-in's sign-in answered.
        private static void AssertSignedIn(ClientRig rig)
        {
            // Exactly one 200 answer must be in the log. Its JSON starts at the first '{', and its
            // sid is the session the access line must name.
            var answer = rig.ServerLog.Single(line => line.Contains("-> 200"));
            answer = (string)JObject.Parse(answer.Substring(answer.IndexOf('{')))["sid"];
            Assert.Equal(1, rig.Logged("<- Access user 1 gamestate 1 location '' session '" + answer + "' group 1"));
            Assert.Equal(new[] { "127.0.0.1", rig.Server.Port.ToString() }, new[] { rig.NetworkManager.Host, rig.NetworkManager.Ports });
            var player = Pools.persistent.GetSingleEntity(PersistentMatcher.CurrentPlayer);
            // The current player's id is the unsigned 1 of the signed-in user, not the saved 5.
            Assert.Equal(1u, ((PlayerIdComponent)player.GetComponent(PersistentComponentIds.PlayerId)).value);
        }

        /// <summary>
        /// A window is matched by its title showing the translation of the key; returns null when
        /// none is open.
        /// </summary>
        private static WindowBuilderBehaviour Window(string translationKey)
        {
            return Object.FindObjectsOfType<WindowBuilderBehaviour>().FirstOrDefault(window => window.TitleField.text == IdsUtility.GetTextFromIds(translationKey));
        }

        private static T Field<T>() where T : MonoBehaviour
        {
            return new GameObject(typeof(T).Name).AddComponent<T>();
        }

        /// <summary>
        /// Returns the fields' input texts in array order.
        /// </summary>
        private static string[] Texts(MonoBehaviour[] fields)
        {
            return fields.Select(field => field.GetComponent<InputField>().text).ToArray();
        }

        // Typing into a field, with the field's OnValueChange wired in the editor.
        private static void Type(MonoBehaviour field, string text)
        {
            // Setting the text alone does not run the field's handler here, so OnValueChange is
            // called by reflection, as the editor wiring would call it.
            field.GetComponent<InputField>().text = text;
            field.GetType().GetMethod("OnValueChange").Invoke(field, null);
        }

        private static void Choose(ServerChoosingListBehaviour servers, int option)
        {
            // The value is set first because OnValueChanged reads the dropdown's current option.
            servers.GetComponent<Dropdown>().value = option;
            servers.OnValueChanged();
        }

    }
}
