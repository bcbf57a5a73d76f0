/*
 * Exercises the game's popup windows one test at a time, each on a freshly booted client rig that
 * Dispose tears down after the test. A test sets prefabs or scene entities, then opens a window in
 * one of three ways: through PopupsRig's Open or Build, or by having the rig's server push the
 * message that opens it. It then drives the window's own handlers and advances frames. Results are
 * read from window texts and shown parts, from the scene and persistent pools, from the analytics
 * events list and from how often the rig logged a request. The shop tests also rely on ShopRig's
 * messages for prices and coin amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.Components.Gameplay;
using MahjongTaleClient.Components.Gameplay.GameModes;
using MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using MahjongTaleClient.Strategies.GameModes;
using MahjongTaleClient.UnityScripts.Popups.Contents;
using MahjongTaleClient.UnityScripts.Popups.Contents.Buttons;
using MahjongTaleClient.UnityScripts.Popups.Contents.Shop;
using MahjongTaleClient.UnityScripts.UI;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages.Gamestate.Content;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScripts.Popups.Contents;
using Xunit;
using static MahjongTale.Tests.Client.PopupsRig;
using Object = UnityEngine.Object;
using P = PersistentComponentIds;
using S = SceneComponentIds;

namespace MahjongTale.Tests.Client
{
    // Each window opened as the game opens it.
    public class PopupsTests : IDisposable
    {
        /// <summary>
        /// Message names counted through rig.Logged: each count shows how many in-game power-up or
        /// recovery purchase requests the client sent.
        /// </summary>
        private const string BuyPowerUp = "powerups/buy_in_game_power_up/1", BuyRecovery = "powerups/buy_in_game_recovery/1";
        /// <summary>
        /// xUnit builds a new instance of the class for every test and disposes it afterwards, so
        /// each test gets its own booted rig.
        /// </summary>
        private readonly ClientRig rig = Boot();

        public void Dispose()
        {
            SceneManager.LoadScene("");
            rig.Dispose();
        }

        /// <summary>
        /// Used for the windows whose titles live on a scroll, such as the fail window and the
        /// time-and-moves offer; the prefab gets a "Scroll" part carrying a ScrollBaseBehaviour.
        /// </summary>
        private static T WithScroll<T>() where T : MonoBehaviour
        {
            return Prefab<T>((b, root) => Part<ScrollBaseBehaviour>(root, "Scroll"));
        }

        /// <summary>
        /// Returns the upper title first and then the lower one, read from the first
        /// ScrollBaseBehaviour under the window; the tests compare both as a pair.
        /// </summary>
        private static string[] Titles(Component window)
        {
            return Texts(window.GetComponentInChildren<ScrollBaseBehaviour>(), "upperTextTitle", "lowerTextTitle");
        }

        /// <summary>
        /// The entity that an unaffordable purchase leaves in the scene. Entitas' GetSingleEntity
        /// returns null when there is none, and the tests assert exactly that after a click that
        /// must not ask for coins.
        /// </summary>
        private static Entity OutOfCoins()
        {
            return Pools.scene.GetSingleEntity(Matcher.AllOf(S.RequiredHardCurrencyToMakePurchase));
        }

        /// <summary>
        /// Counts the entities in the given pool that carry the component with this index.
        /// </summary>
        private static int Count(Pool pool, int index)
        {
            return pool.GetEntities(Matcher.AllOf(index)).Length;
        }

        /// <summary>
        /// Returns the new entity so a test can later check it for ForceUse, destroy it or test
        /// whether it still exists.
        /// </summary>
        private static Entity Add(int index, IComponent component)
        {
            return Pools.scene.CreateEntity().AddComponent(index, component);
        }

        [Fact]
        public void ConnectingWindow()
        {
            // The reconnect button starts hidden in the prefab, so the later wait can only end
            // when the window itself shows it.
            rig.Prefabs.ConnectingWindow = Prefab<ConnectingWindowBehaviour>((b, root) => Get<GameObject>(b, "_reconnectButton").SetActive(false)).gameObject;
            Connect(rig);
            rig.Server.Execute("drop 60");
            rig.RunUntil(() => Pools.scene.isConnectingWindow, "the connecting window");
            var window = Object.FindObjectOfType<ConnectingWindowBehaviour>();
            // Exactly one connection_lost event must be logged, even though the wait spans several
            // frames.
            Assert.Single(Events(EventName.connection_lost));
            Assert.False(Shown(window, "_reconnectButton"));

            // Another window opened over the connecting window clears its flag; after that window
            // closes and one frame passes, the flag must be set again.
            Open(rig, WithScroll<FailWindowBehaviour>());
            Assert.False(Pools.scene.isConnectingWindow);
            InGameWindowManagementSystem.CloseActiveWindow();
            rig.Frame();
            Assert.True(Pools.scene.isConnectingWindow);

            // the reconnect attempts ran out: the player connects again from the window
            rig.RunUntil(() => Shown(window, "_reconnectButton"), "the reconnect button");
            // The server command is changed before TryReconnect, and the wait then requires
            // exactly one reconnect request.
            rig.Server.Execute("drop 0");
            window.TryReconnect();
            rig.RunUntil(() => rig.Logged("connection/reconnect/1") == 1, "the reconnect");
            rig.Frame();
            // A destroyed Unity object converts to false, so this checks that the connecting
            // window was destroyed.
            Assert.False(window);
            Assert.False(Pools.scene.isConnectingWindow || Pools.persistent.isReconnect);
        }

        [Fact]
        public void Briefing()
        {
            var mission = Castle(GameModeStrategyType.LimitedMoves, GameModeStrategyType.CollectTilesWithSymbol, GameModeStrategyType.CollectTilesWithSymbol);
            rig.Prefabs.CollectStrategyView = ClientRig.Prefab<CollectStrategyView>().gameObject;
            var prefab = Prefab<BriefingWindowBehaviour>((b, root) =>
            {
                Get<Transform>(b, "CollectAllTilesStrategyObject").gameObject.SetActive(false);
                // Layout "2" gets two views, one for each collect-with-symbol strategy, and starts
                // inactive so the window has to activate it.
                var layout = ClientRig.Child(Get<Transform>(b, "CollectSelectedTilesLayouts").gameObject, "2");
                layout.SetActive(false);
                for (var i = 0; i < 2; i++) ClientRig.Child(layout, "View").AddComponent<CollectStrategyView>();
            });
            var window = Open(rig, prefab);
            Assert.Equal(new[] { "IDS_SPOT_TITLE_BRIEFING_0_2:", "1/2", "Level 6" }, Texts(window, "SpotTitleLabel", "MissionsCounterLabel", "TitleLabel"));
            var views = Get<Transform>(window, "CollectSelectedTilesLayouts").Find("2").GetComponentsInChildren<CollectStrategyView>();
            Assert.Equal(mission.Strategies.Skip(1), views.Select(v => Get<GameModeStrategyConfiguration>(v, "_configuration")));
            Assert.False(Shown(window, "CollectAllTilesStrategyObject"));
            // Play must create exactly one GameJoin entity in the persistent pool before the
            // window is closed.
            window.OnPlayButtonClicked();
            Assert.Equal(1, Count(Pools.persistent, P.GameJoin));
            window.OnCloseButtonClicked();
            rig.Frame();
            Assert.False(window);

            var content = Prefab<BriefingContentBehaviour>((b, root) => Get<Transform>(b, "TimeFoxContainer").gameObject.AddComponent<Canvas>().gameObject.SetActive(false));
            var built = Build(rig, WindowContentType.Briefing, content).GetComponentInChildren<BriefingContentBehaviour>();
            Assert.Equal(new[] { "IDS_SPOT_TITLE_BRIEFING_0_2", "Collect these tiles" }, Texts(built, "SpotTitleLabel", "CollectSummaryLabel"));
            Assert.Equal(2, Get<Transform>(built, "missionIconsParent").GetComponentsInChildren<CollectStrategyView>().Length);
            Assert.False(Shown(built, "TimeFoxContainer"));

            // Replacing the mission's strategies switches the same prefabs to the collect-all
            // case: the collect-all object and the time container must now be shown.
            mission.Strategies = new[] { GameModeStrategyType.CollectAllTiles, GameModeStrategyType.LimitedTimeSingleplayer }
                .Select(s => new GameModeStrategyConfiguration { Type = s }).ToList();
            Assert.True(Shown(Open(rig, prefab), "CollectAllTilesStrategyObject"));
            built = Build(rig, WindowContentType.Briefing, content).GetComponentInChildren<BriefingContentBehaviour>();
            Assert.Equal("Collect all tiles", Texts(built, "CollectSummaryLabel")[0]);
            Assert.True(Shown(built, "TimeFoxContainer"));
        }

        [Fact]
        public void FailWindow()
        {
            // The failing strategy decides the lower title: the timed strategy gives "time!" and
            // the moves strategy "moves!".
            foreach (var failing in new Dictionary<IGameModeStrategy, string> { { new LimitedTimeSingleplayerGameModeStrategy(), "time!" }, { new LimitedMovesGameModeStrategy(), "moves!" } })
            {
                var strategy = Add(S.FailingGameModeStrategy, new FailingGameModeStrategyComponent { strategy = failing.Key });
                Assert.Equal(new[] { "Out of", failing.Value }, Titles(Open(rig, WithScroll<FailWindowBehaviour>())));
                // The entity is destroyed and the window closed before the next pass, so each Open
                // sees a single failing strategy.
                Pools.scene.DestroyEntity(strategy);
                InGameWindowManagementSystem.CloseActiveWindow();
            }

            // With no failing strategy left, the fail window shows the blocked board's titles
            // instead.
            var blocked = Open(rig, WithScroll<FailWindowBehaviour>());
            Assert.Equal(new[] { "No more", "matches!" }, Titles(blocked));
            blocked.GoBackToLobby();
            // Going back to the lobby must leave exactly one ChangeSceneInput entity, and it names
            // LobbyScene.
            Assert.Equal("LobbyScene", All<ChangeSceneInputComponent>(Pools.scene, S.ChangeSceneInput).Single().name);
        }

        // A server message that opens a window with this content, as the server pushes it.
        private T Pushed<T>(WindowContentType type, string message) where T : MonoBehaviour
        {
            Connect(rig);
            // The prefab is registered before the message is sent, so it is in place when the
            // message is handled.
            rig.Prefabs.windowContent[type] = Prefab<T>().gameObject;
            rig.Server.Execute("send " + message);
            rig.RunUntil(() => Object.FindObjectOfType<T>() != null, "the window");
            return Object.FindObjectOfType<T>();
        }

        [Fact]
        public void ForceUpdate()
        {
            var content = Pushed<ForceUpdateContentBehaviour>(WindowContentType.ForceUpdate, "connection/client_upgrade_required/1 {}");
            Assert.Equal("A new version is out", Object.FindObjectOfType<WindowBuilderBehaviour>().TitleField.text);
            Assert.Single(Events(EventName.force_update));
            // After three frames the download button has grown past scale 1.01 and the rosette has
            // turned, which shows that both animations run.
            rig.Frame(3);
            Assert.True(Get<Button>(content, "downloadButton").transform.localScale.x > 1.01f);
            Assert.True(Get<Transform>(content, "rosette").eulerAngles.z > 1f);

            Get<Button>(content, "downloadButton").onClick.Invoke();
            // The click must create exactly one WebsiteOpening entity, with the configured store
            // link; one frame later the content is destroyed.
            Assert.Equal("store-link", All<WebsiteOpeningComponent>(Pools.persistent, P.WebsiteOpening).Single().url);
            rig.Frame();
            Assert.False(content);
        }

        private static PowerUpOnBlockOfferWindowBehaviour OnBlockOffer()
        {
            // Adds a "Buy reshuffle" button of type Reshuffle under the window's root;
            // PowerUpOnBlockOffer clicks this button to buy.
            return Prefab<PowerUpOnBlockOfferWindowBehaviour>((b, root) =>
                Set(ClientRig.Child(root, "Buy reshuffle").AddComponent<BuyingUnblockingPowerUpButtonBehaviour>(), "_type", PowerUpType.Reshuffle));
        }

        private static InGamePowerUpShopWindowBehaviour PowerUpShop(ClientRig rig, PowerUpType type)
        {
            // The third argument adds the PowerUpType component to the window's entity; the shop
            // window shows that power-up's name, description, cost and icon.
            return Open(rig, Prefab<InGamePowerUpShopWindowBehaviour>(), e => e.AddComponent(S.PowerUpType, new PowerUpTypeComponent { type = type }));
        }

        [Fact]
        public void InGamePowerUpPurchase()
        {
            Castle();
            Shop(rig);
            Connect(rig, false);
            var sprite = new Sprite();
            rig.Prefabs.PowerUpButtons = new PrefabsComponent.DictionaryOfPowerUpPrefabs { { PowerUpType.Bomb, new PrefabsComponent.PowerUpSprites { PowerUpButton = sprite } } };
            var button = Add(S.PowerUpButton, new PowerUpButtonComponent { type = PowerUpType.Bomb });

            var window = PowerUpShop(rig, PowerUpType.Bomb);
            Assert.Equal(new[] { "Bomb", "Removes a tile from the board.", "30" }, Texts(window, "_nameField", "_descriptionField", "_costField"));
            Assert.Same(sprite, Get<Image>(window, "_powerUpIcon").sprite);

            // This first click happens while the connection is not fully initialized, and the test
            // waits for the connection before going on.
            window.OnClick();
            rig.RunUntil(() => rig.NetworkManager.FullyInitialized, "reconnect");
            // With 10 coins the 30-coin bomb cannot be bought, so the click leaves an out-of-coins
            // entity that asks for 30; with 50 coins the next click sends the request.
            Coins(rig, 10);
            window.OnClick();
            rig.Frame();
            Assert.Equal(30, OutOfCoins().requiredHardCurrencyToMakePurchase.ItemPrice);
            Coins(rig, 50);

            window.OnClick();
            rig.RunUntil(() => rig.Logged(BuyPowerUp) == 1, "buy");
            // Only a successful answer closes the window, marks the bomb button with ForceUse and
            // leaves no UseInGamePowerUpMessage entity behind.
            rig.Server.Execute("send powerups/use_in_game_power_up/1 {\"Type\":\"Bomb\",\"IsSuccess\":true}");
            rig.RunUntil(() => !window, "the answer");
            Assert.True(button.HasComponent(S.ForceUse));
            Assert.Empty(Pools.persistent.GetEntities(Matcher.AllOf(P.UseInGamePowerUpMessage)));
        }

        // The request goes, the server refuses it; the game's clock stands still until the refusal is in.
        private void Refused(string request, string refusal, Func<bool> answered)
        {
            // Waits for exactly one logged request, sends the refusal, then waits for the window
            // to report that it received the answer.
            rig.RunUntil(() => rig.Logged(request) == 1, "the request", frameSeconds: 0);
            rig.Server.Execute("send " + refusal);
            rig.RunUntil(answered, "the refusal", frameSeconds: 0);
        }

        [Fact]
        public void Purchases_WithoutPriceOrCoinsOrRefusedByTheServer()
        {
            Castle();
            Shop(rig);
            Coins(rig, 10);
            Connect(rig);

            // After one frame the hint shop has left no InGameWindow entity.
            PowerUpShop(rig, PowerUpType.Hint);
            rig.Frame();
            Assert.Equal(0, Count(Pools.scene, S.InGameWindow));

            var button = new GameObject("Buy").AddComponent<BuyingUnblockingPowerUpButtonBehaviour>();
            Set(button, "_type", PowerUpType.Hint);
            // A hint click raises no out-of-coins entity, but a bomb click with 10 coins asks for
            // its price of 30. Eleven frames later still no purchase request has gone out.
            button.OnClick();
            Assert.Null(OutOfCoins());
            Set(button, "_type", PowerUpType.Bomb);
            button.OnClick();
            rig.Frame();
            Assert.Equal(30, OutOfCoins().requiredHardCurrencyToMakePurchase.ItemPrice);
            rig.Frame(11);
            Assert.Equal(0, rig.Logged(BuyPowerUp));

            // refused: nothing is applied, not even once the one-second fallback has passed
            Coins(rig, 100);
            var bomb = Add(S.PowerUpButton, new PowerUpButtonComponent { type = PowerUpType.Bomb });
            Add(S.GameModeStrategy, new GameModeStrategyComponent { GameModeStrategy = new LimitedMovesGameModeStrategy() });
            // The moves-limited strategy with zero moves left is the state in which the
            // time-and-moves offer is opened.
            Pools.scene.SetRemainingMovesCounter(0);
            var offer = Open(rig, WithScroll<TimeAndMovesOfferWindowBehaviour>());
            offer.OnPurchaseButtonClicked();
            Refused(BuyRecovery, "powerups/use_in_game_recovery/1 {\"IsSuccess\":false}", () => offer.ReceivedServerResponse);
            var shop = PowerUpShop(rig, PowerUpType.Bomb);
            shop.OnClick();
            Refused(BuyPowerUp, "powerups/use_in_game_power_up/1 {\"Type\":\"Bomb\",\"IsSuccess\":false}", () => shop.ReceivedServerResponse);
            rig.Frame(11);
            // Both windows outlive the eleven frames after their refusals, and the moves counter
            // stays at 0.
            Assert.True(shop && offer);
            Assert.False(bomb.HasComponent(S.ForceUse) || Pools.scene.hasMissionResult);
            Assert.Equal(0, Pools.scene.remainingMovesCounter.MovesLeft);
        }

        private static bool Selected(ShopTab tab)
        {
            // Single throws unless exactly one tab has this type; the result is whether that tab's
            // selected header is shown.
            return Shown(Object.FindObjectsOfType<ShopTabBehaviour>().Single(t => t.TabType == tab), "_selectedTabHeader");
        }

        private OutOfCoinsWindowBehaviour Offer(int price)
        {
            // One frame is enough for the out-of-coins window to appear; FindObjectOfType returns
            // null if it does not.
            ClientInventoryUtility.OfferHardCurrencyPurchase(price);
            rig.Frame();
            return Object.FindObjectOfType<OutOfCoinsWindowBehaviour>();
        }

        [Fact]
        public void OutOfCoinsWindow()
        {
            Castle();
            Shop(rig);
            Coins(rig, 10);
            Pools.persistent.CreateEntity().AddComponent(P.CurrentScene, new CurrentSceneComponent { name = "GameScene" });
            // A shop with only three tabs, each with a RectTransform on its content.
            var shop = Prefab<ShopBehaviour>((b, root) =>
            {
                var tabs = ClientRig.Child(root, "Tabs");
                foreach (var type in new[] { ShopTab.Chests, ShopTab.HardCurrency, ShopTab.PowerUpPacks })
                {
                    var tab = Part<ShopTabBehaviour>(tabs, type.ToString());
                    tab.TabType = type;
                    tab._tabContent.AddComponent<RectTransform>();
                }
            });
            rig.Prefabs.InGameWindows.ShopWindow = shop.gameObject;

            // Asking for 100 coins while holding 10 offers a pack, and the purchase attempt must
            // create exactly one BuyCashPack entity, for pack 2.
            var window = Offer(100);
            Assert.Equal(new[] { "120", "4.99USD" }, Texts(window, "CoinsAmountField", "BestFitPriceField"));
            window.MakePurchaseAttempt();
            Assert.Equal(2, All<BuyCashPackComponent>(Pools.persistent, P.BuyCashPack).Single().PackId);
            foreach (var action in new[] { EventWindowType.show, EventWindowType.buy })
                Assert.Equal(new object[] { "pack2", 20, "6", 10, action }, new[] { "Package", "Promo", "Mission_ID", "Coins", "Action" }.Select(k => Events(EventName.coins_prompt)[(int)action][k]));
            // Raising the coins to 110 covers the requested 100, and the offer window closes by
            // itself.
            Coins(rig, 110);
            Assert.False(window);

            // The shop opens on the chests tab; ShowMoreOffers on a new offer must move the open
            // shop to the hard-currency tab and deselect chests.
            shop = Open(rig, shop, e => e.AddInitialShopTab(ShopTab.Chests));
            rig.Frame(6);
            Assert.True(Selected(ShopTab.Chests));
            window = Offer(1000);
            Assert.Equal(new[] { "600", "19.99USD" }, Texts(window, "CoinsAmountField", "BestFitPriceField"));
            window.ShowMoreOffers();
            rig.Frame(6);
            Assert.True(Selected(ShopTab.HardCurrency) && !Selected(ShopTab.Chests));

            shop.CloseWindow();
            // With the shop closed and GameScene loaded, ShowMoreOffers opens a new shop window
            // entity that starts on hard currency with the other two tabs disabled.
            SceneManager.LoadScene("GameScene");
            Offer(1000).ShowMoreOffers();
            rig.Frame(6);
            var shopEntity = Pools.scene.GetSingleEntity(SceneMatcher.InGameWindow);
            Assert.Equal(ShopTab.HardCurrency, shopEntity.initialShopTab.Tab);
            Assert.Equal(new[] { ShopTab.Chests, ShopTab.PowerUpPacks }, shopEntity.shopTabsToDisable.Tabs);
            Assert.True(Selected(ShopTab.HardCurrency));
        }

        [Fact]
        public void PowerUpOnBlockOffer()
        {
            Castle();
            Shop(rig);
            Coins(rig, 50);
            Connect(rig);
            // A board on which the offer shows the reshuffle button, with reshuffle at 20 and bomb
            // at 30; while the offer is open the time counter is frozen.
            Board(2, 2, TileType.Dragons_1, TileType.Dragons_2, TileType.Dragons_1);
            var offer = Open(rig, OnBlockOffer());
            Assert.True(Pools.scene.isFrozenTimeCounter);
            Assert.True(Shown(offer, "_reshuffleButton"));
            Assert.Equal(new[] { "20", "30" }, Texts(offer, "_reshuffleCostField", "_bombCostField"));
            // Closing without buying unfreezes the time counter and ends the mission as a Failure.
            offer.CloseWindow();
            rig.Frame();
            Assert.False(Pools.scene.isFrozenTimeCounter);
            Assert.Equal(SharedScripts.Enums.Gameplay.MissionResult.Failure, ((MissionResultComponent)Pools.scene.missionResultEntity.GetComponent(S.MissionResult)).result);

            Pools.scene.DestroyAllEntities();
            // On this board the reshuffle button is hidden, yet the prefab's "Buy reshuffle"
            // button still buys a reshuffle.
            Board(2, 3, TileType.Dragons_1, TileType.Dragons_2, TileType.Dragons_3);
            var failing = Add(S.FailingGameModeStrategy, new FailingGameModeStrategyComponent());
            var button = Add(S.PowerUpButton, new PowerUpButtonComponent { type = PowerUpType.Reshuffle });
            offer = Open(rig, OnBlockOffer());
            Assert.False(Shown(offer, "_reshuffleButton"));
            offer.GetComponentInChildren<BuyingUnblockingPowerUpButtonBehaviour>().OnClick();
            rig.RunUntil(() => rig.Logged(BuyPowerUp) == 1, "buy");
            // No server answer is sent here, yet eleven frames later the offer is gone and the
            // failing strategy entity removed. No mission result is set, and the reshuffle button
            // carries ForceUse.
            rig.Frame(11);
            Assert.False(offer);
            Assert.False(Pools.scene.HasEntity(failing) || Pools.scene.hasMissionResult);
            Assert.True(button.HasComponent(S.ForceUse));

            Pools.scene.DestroyAllEntities();
            // On this board the offer destroys itself within a frame and a mission result is set.
            Board(3, 2, TileType.Dragons_1, TileType.Dragons_1);
            Open(rig, OnBlockOffer());
            rig.Frame();
            Assert.Empty(Object.FindObjectsOfType<PowerUpOnBlockOfferWindowBehaviour>());
            Assert.True(Pools.scene.hasMissionResult);
        }

        [Fact]
        public void PowerUpsMigration()
        {
            var content = Pushed<PowerUpsMigrationContentBehaviour>(WindowContentType.PowerUpsMigration,
                "content/power_ups_migration/1 {\"PowerUpsAwarded\":[\"Hint\",\"Bomb\"]}");
            Assert.Equal("Power-ups for you", Object.FindObjectOfType<WindowBuilderBehaviour>().TitleField.text);
            // Only the awarded power-ups are shown: hint and bomb, not reshuffle; the migration
            // message entity is used up.
            Assert.Equal(new[] { false, true, true }, new[] { "_reshufflePowerUp", "_hintPowerUp", "_bombPowerUp" }.Select(f => Shown(content, f)));
            Assert.Equal(0, Count(Pools.persistent, P.PlayerPowerUpsMigrationMessage));
            content.CloseBaseWindow();
            rig.Frame();
            Assert.False(content);
        }

        [Fact]
        public void Collections()
        {
            // The collections content is built twice to check what is shared between builds.
            var prefab = ClientRig.Prefab<CollectionsContentBehaviour>();
            var first = Build(rig, WindowContentType.Collections, prefab);
            var title = Pools.scene.collectionsTitleEntity;
            Func<Text> titleField = () => ((InterfaceTextComponent)title.GetComponent(S.InterfaceText)).text;
            // The title entity's text points at the window's TitleField, and opening the
            // collections creates one CurrentTileBackground entity and one tile-background tab
            // opening.
            Assert.Same(first.TitleField, titleField());
            Assert.Equal(1, Count(Pools.persistent, P.CurrentTileBackground));
            Assert.Equal(GachaItemType.TileBackground, All<CollectionsTabOpeningComponent>(Pools.scene, S.CollectionsTabOpening).Single().type);
            Assert.True(first.WindowEntity.isCollectionsWindow);

            // A second build reuses the same title entity, points it at the new window's title,
            // and leaves still only one CurrentTileBackground.
            var second = Build(rig, WindowContentType.Collections, prefab);
            Assert.Same(title, Pools.scene.collectionsTitleEntity);
            Assert.Same(second.TitleField, titleField());
            Assert.Equal(1, Count(Pools.persistent, P.CurrentTileBackground));
        }

        [Fact]
        public void TimeAndMovesOffer()
        {
            Castle();
            Shop(rig);
            Coins(rig, 10);
            Connect(rig);
            var time = Add(S.GameModeStrategy, new GameModeStrategyComponent { GameModeStrategy = new LimitedTimeSingleplayerGameModeStrategy() });
            Add(S.GameModeStrategy, new GameModeStrategyComponent { GameModeStrategy = new LimitedMovesGameModeStrategy() });
            Pools.scene.SetRemainingMovesCounter(0);
            // With 30 seconds left and the offer adding 01:30 (90 s), the purchase must leave 30 +
            // 90 = 120 seconds; moves go from 0 to the offered 5.
            Pools.scene.SetRemainingTimeCounter(30);
            var failing = Add(S.FailingGameModeStrategy, new FailingGameModeStrategyComponent());
            var window = Open(rig, WithScroll<TimeAndMovesOfferWindowBehaviour>());
            Assert.Equal(new[] { "40", "+5", "+01:30", "Get more time and moves to finish the level.", "Out of moves" },
                Texts(window, "priceText", "movesAmountText", "timeAmountText", "description").Concat(Titles(window).Take(1)));
            Assert.True(Shown(window, "timeContent") && Shown(window, "movesContent") && Pools.scene.isFrozenTimeCounter);

            // With 10 coins the 40-coin offer only creates an out-of-coins entity asking for 40;
            // with 100 coins the next click sends the recovery request.
            window.OnPurchaseButtonClicked();
            rig.Frame();
            Assert.Equal(40, OutOfCoins().requiredHardCurrencyToMakePurchase.ItemPrice);
            Coins(rig, 100);
            window.OnPurchaseButtonClicked();
            rig.RunUntil(() => rig.Logged(BuyRecovery) == 1, "buy");
            rig.Server.Execute("send powerups/use_in_game_recovery/1 {\"IsSuccess\":true}");
            rig.RunUntil(() => !window, "the answer");
            Assert.Equal(5, Pools.scene.remainingMovesCounter.MovesLeft);
            Assert.Equal(120f, Pools.scene.remainingTimeCounter.SecondsLeft);
            Assert.False(window);
            // The success answer closes the window, unfreezes time, sets no mission result and
            // removes the failing strategy entity.
            Assert.False(Pools.scene.isFrozenTimeCounter || Pools.scene.hasMissionResult || Pools.scene.HasEntity(failing));

            // Without the timed strategy the offer speaks of moves only and hides the time
            // content; closing it without buying sets a mission result.
            Pools.scene.DestroyEntity(time);
            Pools.scene.ReplaceRemainingMovesCounter(0);
            window = Open(rig, WithScroll<TimeAndMovesOfferWindowBehaviour>());
            Assert.Equal(new[] { "Get more moves to finish the level.", "Out of moves" }, new[] { Texts(window, "description")[0], Titles(window)[0] });
            Assert.False(Shown(window, "timeContent"));
            window.CloseWindow();
            rig.Frame();
            Assert.True(Pools.scene.hasMissionResult);
        }

        [Fact]
        public void ToDoList()
        {
            Castle();
            // Each spot button gets a Title Text, and the window fills buttonsContainer with
            // buttons for spots 1, 2 and 3.
            rig.Prefabs.spotButton = ClientRig.Prefab<ToDoListElementBehaviour>((b, root) => ClientRig.Child(root, "Title").AddComponent<Text>()).gameObject;
            var window = Open(rig, ClientRig.Prefab<ToDoListWindowBehaviour>((b, root) =>
            {
                var scroll = ClientRig.Child(root, "Scroll").AddComponent<ScrollRect>();
                scroll.content = ClientRig.Child(scroll.gameObject, "Content").AddComponent<RectTransform>();
                scroll.content.gameObject.AddComponent<VerticalLayoutGroup>().padding.top = 10;
                Set(b, "buttonsContainer", scroll.content);
            }));
            var spots = window.GetComponentsInChildren<ToDoListElementBehaviour>();
            Assert.Equal(new[] { 1, 2, 3 }, spots.Select(s => s.SpotId));
            // the layout group's part: one button under the other
            for (var i = 0; i < spots.Length; i++) spots[i].transform.localPosition = new Vector3(0, -100 * i);
            // After four frames the window has moved the scroll content to y = 90.
            rig.Frame(4);
            Assert.Equal(90f, window.GetComponentInChildren<ScrollRect>().content.localPosition.y);
            window.OnCloseWindowButtonClicked();
            rig.Frame();
            Assert.False(window);
        }

        private static NicknameWindowBehaviour Nickname()
        {
            // Instantiates the prefab directly, so the window exists without an entity-driven
            // open.
            return Object.Instantiate(Prefab<NicknameWindowBehaviour>());
        }

        [Fact]
        public void NicknameWindow()
        {
            // The nickname comes from a profile update message, so one frame must pass before the
            // window reads it.
            Pools.persistent.CreateEntity().AddProfileUpdateMessage(new ProfileUpdateMessage { Nickname = "FOX" });
            rig.Frame();
            var window = Nickname();
            window.OpenWindow();
            var input = Get<InputField>(window, "input");
            Assert.Equal("FOX", input.text);
            input.text = " tiger";
            // The value-change handler upper-cases the input and keeps the leading space; Submit
            // then logs the name without that space.
            window.OnValueChange();
            Assert.Equal(" TIGER", input.text);
            window.Submit();
            rig.Frame();
            Assert.Equal(new object[] { "FOX", "TIGER", true }, new[] { "Remove", "Insert", "Success" }.Select(k => Events(EventName.change_name).Single()[k]));
            // After submitting, exactly one Window entity remains in the scene.
            Assert.Equal(1, Count(Pools.scene, S.Window));
        }

        [Fact]
        public void Nickname_WrongNames()
        {
            // The current player's nickname is replaced before the window is built.
            Pools.persistent.GetSingleEntity(PersistentMatcher.CurrentPlayer).ReplaceNickname("FOX");
            var window = Nickname();
            // Each rejected name opens its own error window, so the count of windows with the
            // error title and a shown close button is three.
            foreach (var name in new[] { "  ", "ab", "bigcats" })
            {
                Get<InputField>(window, "input").text = name;
                window.Submit();
            }

            rig.Frame();
            var wrong = Object.FindObjectsOfType<WindowBuilderBehaviour>();
            Assert.Equal(3, wrong.Count(w => w.TitleField.text == "This nickname can't be used." && Shown(w, "_closeButton")));
            // Each of the three submits logs a change_name event with Success false.
            Assert.Equal(new object[] { false, false, false }, Events(EventName.change_name).Select(e => e["Success"]));
        }

        [Fact]
        public void DownloadingWindow()
        {
            var prefab = Prefab<DownloadingWindowBehaviour>();
            var window = Object.Instantiate(prefab);
            // Instantiating the window opens it at once: the scene flag is set and the container
            // is active.
            Assert.True(Pools.scene.isDownloadingWindow && window.IsOpened && window.WindowContainer.activeInHierarchy);
            // A second instance is destroyed within a frame while the first is open.
            var second = Object.Instantiate(prefab);
            rig.Frame();
            Assert.False(second);

            window.CloseWindow();
            Assert.False(window.IsOpened || window.WindowContainer.activeInHierarchy);
            window.OpenWindow();
            Assert.True(window.IsOpened && window.WindowContainer.activeInHierarchy);

            // SetComponent stores the component, and ProcessComponent writes it to the persistent
            // pool as a single WebsiteOpening entity.
            window.SetComponent(new WebsiteOpeningComponent { url = "done" }, P.WebsiteOpening, Pools.persistent);
            window.ProcessComponent();
            Assert.Equal("done", All<WebsiteOpeningComponent>(Pools.persistent, P.WebsiteOpening).Single().url);
        }

        [Fact]
        public void ScrollTitles()
        {
            // Setting titles by text ids shows their translated texts, in the same
            // upper-then-lower order that Titles returns.
            var scroll = Object.Instantiate(Prefab<ScrollBaseBehaviour>());
            scroll.SetUpperTitle("IDS_NO_MORE_TIME_DESCRIPTION");
            scroll.SetLowerTitle("IDS_BLOCKED_P1");
            Assert.Equal(new[] { "Get more time to finish the level.", "matches!" }, Titles(scroll));
        }
    }
}
