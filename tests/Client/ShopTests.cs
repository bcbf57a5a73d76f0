/*
 * Exercises the shop window end to end inside a booted client rig: opening and closing it, sliding
 * between tabs, filling cash packs, chests and power-up packs from the server's shop data, and the
 * ad chest panel and victories-left counter. Each test builds its scene from the statically
 * imported ShopRig helpers and drives it by invoking button callbacks or behaviour methods. It
 * then advances frames with rig.Frame, FramesUntil or RunUntil until the asynchronous systems
 * settle. Results are read back through Part and Text lookups by hierarchy path, logged outgoing
 * messages, recorded analytics events and entities in the persistent and scene pools.
 */
using System;
using System.Linq;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using MahjongTaleClient.UnityScripts.Popups.Contents.Shop;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages.Gamestate.Shop;
using SharedScripts.Components.ClientConfig;
using UnityEngine;
using UnityEngine.UI;
using UnityScripts.Popups.Contents.Shop;
using Xunit;
using static MahjongTale.Tests.Client.ShopRig;

namespace MahjongTale.Tests.Client
{
    public class ShopTests
    {
        [Fact]
        public void ShopWindowOpensOnTheEntitysTabAndHidesTheLobby()
        {
            // Connected() returns a rig that already holds the inventory and shop data, which the
            // market_open values below depend on.
            using (var rig = Connected())
            {
                Scene("LobbyScene");
                // These lobby objects exist only so the test can check that the shop hides them
                // while open and shows them again after closing.
                var castle = new GameObject("Castle").AddComponent<CastleBehaviour>();
                var canvas = new GameObject("LobbyCanvas").AddComponent<LobbyCanvasBehaviour>();
                Assert.False(ShopBehaviour.IsShopOpen());

                // The first tab is the one the window opens on, and the second names a tab whose
                // button ends up inactive, as the Tabs/PowerUpPacks assertion checks.
                var shop = Open(rig, ShopTab.HardCurrency, ShopTab.PowerUpPacks);

                Assert.True(ShopBehaviour.IsShopOpen());
                Assert.False(castle.gameObject.activeInHierarchy || canvas.gameObject.activeInHierarchy);
                Assert.False(Part("Tabs/PowerUpPacks").activeInHierarchy);
                Assert.True(Part("Contents/HardCurrency").activeInHierarchy);
                Assert.False(Part("Contents/Chests").activeInHierarchy);
                var opened = Assert.Single(Events(EventName.market_open));
                Assert.Equal(ShopTab.HardCurrency, opened["Tab"]);
                // Coins and Energy are copied into market_open from the rig's inventory; the rig
                // built without inventory in the outside-the-lobby test gets no Coins key.
                Assert.Equal(500, opened["Coins"]);
                Assert.Equal(3, opened["Energy"]);

                shop.SwitchToTab(ShopTab.Chests);
                // A tab switch animates over several frames, so the test waits until the chests
                // button is interactable again and shows its Selected state.
                FramesUntil(rig, () => Tab(ShopTab.Chests).interactable && Part("Tabs/Chests/Selected").activeInHierarchy, "the chests tab");
                Assert.True(Part("Contents/Chests").activeInHierarchy);

                shop.CloseWindow();
                // One frame is enough for the window to be destroyed and the lobby objects
                // reactivated.
                rig.Frame();
                Assert.False(ShopBehaviour.IsShopOpen());
                Assert.Null(UnityEngine.Object.FindObjectOfType<ShopBehaviour>());
                Assert.True(castle.gameObject.activeInHierarchy && canvas.gameObject.activeInHierarchy);
            }
        }

        [Fact]
        public void SelectingATabSlidesItsContentInAndTheOldOneOut()
        {
            using (var rig = Connected())
            {
                Scene("LobbyScene");
                Open(rig);
                // The count is taken after opening so that only tab clicks made by this test are
                // compared later.
                var tabEvents = Events(EventName.market_tab).Count;

                Tab(ShopTab.HardCurrency).onClick.Invoke();
                Assert.False(Part("Tabs/Chests/Selected").activeInHierarchy);
                Assert.True(Part("Tabs/Chests/Normal").activeInHierarchy);
                // While a slide runs, every tab button is non-interactable, including the one that
                // was clicked.
                Assert.All(Enum.GetValues(typeof(ShopTab)).Cast<ShopTab>(), tab => Assert.False(Tab(tab).interactable));
                Assert.Equal("HardCurrency", Events(EventName.market_tab).Last()["Tab"]);

                // This click lands during the slide; the later assertions show it is ignored,
                // because HardCurrency ends selected and PowerUpPacks content never appears.
                Tab(ShopTab.PowerUpPacks).onClick.Invoke();
                rig.Frame(2);
                var content = Part("Contents/HardCurrency").transform;
                // The new content starts off to the right (x greater than 1) and slides toward 0;
                // checking after two frames catches it mid-slide.
                Assert.True(content.localPosition.x > 1f);
                Assert.False(Tab(ShopTab.HardCurrency).interactable);
                FramesUntil(rig, () => Tab(ShopTab.HardCurrency).interactable, "the end of the slide");
                // Once the buttons are interactable again the content has landed at x 0, compared
                // to three decimals.
                Assert.Equal(0.0, content.localPosition.x, 3);
                Assert.True(Part("Tabs/HardCurrency/Selected").activeInHierarchy);
                Assert.False(Part("Contents/Chests").activeInHierarchy || Part("Contents/PowerUpPacks").activeInHierarchy);

                // Clicking the tab that is already selected starts no slide: after three frames
                // only the first click's market_tab event exists and the other tabs stay
                // interactable.
                Tab(ShopTab.HardCurrency).onClick.Invoke();
                rig.Frame(3);
                Assert.Equal(tabEvents + 1, Events(EventName.market_tab).Count);
                Assert.True(Tab(ShopTab.PowerUpPacks).interactable);
            }
        }

        [Fact]
        public void CashPacksFillTheListsRefreshFlipAndBuy()
        {
            using (var rig = Connected())
            {
                Scene("LobbyScene");
                Open(rig, ShopTab.HardCurrency);
                const string all = "Contents/HardCurrency/All/Layout/", popular = "Contents/HardCurrency/Popular/Layout/";

                // Quantities are shown with a thousands separator, so 1200 appears as 1,200.
                Assert.Equal(new[] { "100", "300", "500", "1,200", "2,500" }, Enumerable.Range(0, 5).Select(i => Text(all + i + "/Size")));
                Assert.Equal("19.99 USD", Text(all + "4/Buy"));
                // The popular list holds only the offers flagged as popular, here indexes 1, 2 and
                // 4; the other rows are inactive.
                Assert.Equal(new[] { false, true, true, false, true }, Enumerable.Range(0, 5).Select(i => Part(popular + i).activeInHierarchy));
                Assert.Equal("250", Text(popular + "1/OldValue"));
                Assert.False(Part(popular + "1/BestValue").activeInHierarchy);
                Assert.True(Part(popular + "2/MostPopular").activeInHierarchy && Part(popular + "4/BestValue").activeInHierarchy);
                Assert.False(Part(popular + "2/OldValue").activeInHierarchy);

                // The replaced configuration changes the first pack from 100 for 0.99 to 150 for
                // 1.49 and flags the 9.99 offer as popular, so popular row 3 should appear.
                Send(rig, ShopConfiguration.Replace("\"Quantity\":100,\"Value\":0.99", "\"Quantity\":150,\"Value\":1.49")
                    .Replace("\"Value\":9.99,\"CurrencyCode\":\"USD\"", "\"Value\":9.99,\"CurrencyCode\":\"USD\",\"IsOneOfPopularOffers\":true"));
                rig.RunUntil(() => Text(all + "0/Size") == "150", "the cash packs' refresh");
                Assert.Equal("1.49 USD", Text(all + "0/Buy"));
                Assert.True(Part(popular + "3").activeInHierarchy);

                var cashPacks = UnityEngine.Object.FindObjectOfType<CashPackShopContentBehaviour>();
                var hardCurrencyTab = Part("Tabs/HardCurrency").GetComponent<ShopTabBehaviour>();
                var tabEvents = Events(EventName.market_tab).Count;
                // The hard currency tab starts on the popular list, and its suffix is appended to
                // the tab name in market_tab events.
                Assert.Equal("_popular", hardCurrencyTab.TabNameAnalyticsSuffix);
                cashPacks.ShowAllOffers();
                // Called immediately after ShowAllOffers while that flip is still running, this
                // call leaves the suffix at _all, as the next assertion checks.
                cashPacks.ShowPopularOffers();
                Assert.Equal("_all", hardCurrencyTab.TabNameAnalyticsSuffix);
                // The market_tab event is recorded only when the flip completes, so the test waits
                // for the count to grow.
                FramesUntil(rig, () => Events(EventName.market_tab).Count > tabEvents, "the flip");
                Assert.Equal("HardCurrency_all", Events(EventName.market_tab).Last()["Tab"]);
                Assert.False(Part("Contents/HardCurrency/Popular").activeInHierarchy);
                Assert.True(Part(all + "0").activeInHierarchy);

                // Pressing Buy queues a BuyCashPack entity in the persistent pool instead of
                // sending a purchase directly.
                Part(all + "0/Buy").GetComponent<Button>().onClick.Invoke();
                var request = Assert.Single(Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.BuyCashPack)));
                // The first row of the refreshed All list carries pack id 2 in this configuration.
                Assert.Equal(2, Component<BuyCashPackComponent>(request, PersistentComponentIds.BuyCashPack).PackId);

                tabEvents = Events(EventName.market_tab).Count;
                cashPacks.ShowPopularOffers();
                FramesUntil(rig, () => Events(EventName.market_tab).Count > tabEvents, "the flip back");
                Assert.Equal("HardCurrency_popular", Events(EventName.market_tab).Last()["Tab"]);
                Assert.False(Part("Contents/HardCurrency/All").activeInHierarchy);
            }
        }

        [Fact]
        public void ChestsShowTheirContentCountersAndPurchases()
        {
            using (var rig = Connected())
            {
                Scene("LobbyScene");
                // The counters are created before the shop opens so they pick up the pending chest
                // and item totals, both 3 below.
                var pendingChests = Counter<PendingChestsCounterBehaviour>();
                var pendingItems = Counter<PendingItemsInShopCounterBehaviour>();
                Open(rig);
                rig.Frame();

                var normal = Part("Contents/Chests/Normal");
                // The chest and cover sprites come from the rig's GachaChests prefab entry for the
                // Normal type.
                Assert.Same(rig.Prefabs.GachaChests[GachaType.Normal].Chest, normal.transform.Find("Chest").GetComponent<Image>().sprite);
                Assert.Same(rig.Prefabs.GachaChests[GachaType.Normal].Cover, normal.transform.Find("Cover").GetComponent<Image>().sprite);
                Assert.Equal("IDS_SHOP_CHESTS_NORMAL", Part("Contents/Chests/Normal/Name").GetComponent<TranslatedTextBehaviour>().textKey);
                Assert.Equal("NORMAL CHEST", Text("Contents/Chests/Normal/Name"));
                Assert.Equal("FLOOR CHEST", Text("Contents/Chests/FloorReward/Name"));
                // The Normal chest shows price 100, MAX hearts, 2 power-ups and a pending counter
                // of 2.
                Assert.Equal(new[] { "100", "MAX", "2", "2" }, new[] { "Price", "_heartsItem", "_powerupsItem", "_counterContainer" }.Select(p => Text("Contents/Chests/Normal/" + p)));
                Assert.True(Part("Contents/Chests/Normal/_coinsItem").activeInHierarchy && Part("Contents/Chests/Normal/Buy").activeInHierarchy);
                Assert.False(Part("Contents/Chests/Normal/Locked").activeInHierarchy);
                Assert.True(Part("Contents/Chests/Normal/Open").GetComponent<Button>().interactable);
                Assert.Equal("2", Text("Contents/Chests/FloorReward/_heartsItem"));
                // The floor reward chest has no price and hides its coin, power-up and counter
                // items; its Open button is neither interactable nor a raycast target, so it
                // cannot receive clicks.
                Assert.Equal("", Text("Contents/Chests/FloorReward/Price"));
                Assert.DoesNotContain(new[] { "_coinsItem", "_powerupsItem", "_counterContainer" }, p => Part("Contents/Chests/FloorReward/" + p).activeInHierarchy);
                Assert.False(Part("Contents/Chests/FloorReward/Open").GetComponent<Button>().interactable);
                Assert.False(Part("Contents/Chests/FloorReward/Open").GetComponent<Image>().raycastTarget);
                Assert.Equal("3", pendingChests.GetComponentInChildren<Text>().text);
                Assert.Equal("3", pendingItems.GetComponentInChildren<Text>().text);

                var chest = normal.GetComponent<ChestShopItemBehaviour>();
                chest.OpenChest();
                // OpenChest and BuyChest each produce a logged outgoing message; RunUntil waits
                // for exactly one of each.
                rig.RunUntil(() => rig.Logged("content/claim_gacha/1 {\"Type\":\"Normal\"}") == 1, "the claim");
                chest.BuyChest();
                rig.RunUntil(() => rig.Logged("shop/buy_gacha/1 {\"Type\":\"Normal\"}") == 1, "the purchase");
                // After the buy message is sent, no GachaBuy entity remains in the scene pool.
                Assert.Empty(Pools.scene.GetEntities(Matcher.AllOf(SceneComponentIds.GachaBuy)));

                // A successful receipt records buy_gacha with price 100 in Coins and shows a
                // NewChest popup using the Normal chest sprite.
                Send(rig, "shop/gacha_receipt/1 {\"IsSuccess\":true,\"Type\":\"Normal\"}");
                rig.RunUntil(() => Events(EventName.buy_gacha).Count == 1, "the buy_gacha event");
                var bought = Events(EventName.buy_gacha)[0];
                Assert.Equal(new object[] { 100, "Coins", "Normal" }, new[] { bought["Price"], bought["Currency"], bought["Type"] });
                Assert.Same(rig.Prefabs.GachaChests[GachaType.Normal].Chest, Part("NewChest/Container/Chest").GetComponent<Image>().sprite);
                // The CompleteGachaPurchaseMessage entity is removed once handled; later steps
                // would see it otherwise.
                FramesUntil(rig, () => !Has(PersistentComponentIds.CompleteGachaPurchaseMessage), "the purchase message to be consumed");

                Tab(ShopTab.HardCurrency).onClick.Invoke();
                // Switching away hides the chests content, so the following updates test counters
                // on an inactive tab.
                FramesUntil(rig, () => !Part("Contents/Chests").activeInHierarchy, "the chests tab to hide");
                Send(rig, "content/players_collections/1 {\"GachasToClaim\":[{\"Type\":\"Normal\",\"Amount\":1}]}");
                // The hidden tab's counter still updates from 2 to 1 when players_collections
                // reports one Normal chest to claim.
                rig.RunUntil(() => Text("Contents/Chests/Normal/_counterContainer") == "1", "the hidden tab's counter");
                Send(rig, "content/players_collections/1 {\"GachasToClaim\":[]}");
                // An empty GachasToClaim list hides both pending counters and disables the Normal
                // chest's Open button.
                rig.RunUntil(() => !pendingItems.activeInHierarchy, "the counters");
                Assert.False(pendingChests.activeInHierarchy);
                Assert.False(Part("Contents/Chests/Normal/Open").GetComponent<Button>().interactable);
            }
        }

        [Fact]
        public void PowerUpPacksShowTheirLayoutAndAreClaimedOrBought()
        {
            using (var rig = Connected())
            {
                Scene("LobbyScene");
                Open(rig, ShopTab.PowerUpPacks);
                const string packs = "Contents/PowerUpPacks/";

                // HintsBasic uses the single-type hints layout: price 50, name Hints pack and a
                // count of 3.
                Assert.Equal(new[] { "50", "Hints pack", "3" }, new[] { "Price", "Name", "HintsLayout(Clone)/Count0" }.Select(p => Text(packs + "HintsBasic/" + p)));
                Assert.Same(rig.Prefabs.PowerUpButtons[PowerUpType.Hint].PowerUpButton, Part(packs + "HintsBasic/HintsLayout(Clone)/Icon0").GetComponent<Image>().sprite);
                Assert.True(Part(packs + "HintsBasic/Claim").activeInHierarchy);
                Assert.False(Part(packs + "HintsBasic/Purchase").activeInHierarchy);
                // MediumPack holds three power-up types, so it is laid out with ThreeLayout, one
                // Count child per type.
                Assert.Equal(new[] { "200", "Medium pack", "1", "2", "4" }, new[] { "Price", "Name", "ThreeLayout(Clone)/Count0", "ThreeLayout(Clone)/Count1", "ThreeLayout(Clone)/Count2" }.Select(p => Text(packs + "MediumPack/" + p)));
                Assert.True(Part(packs + "MediumPack/Purchase").activeInHierarchy);
                Assert.False(Part(packs + "MediumPack/Claim").activeInHierarchy || Part(packs + "MediumPack/Locked").activeInHierarchy);
                Assert.Equal("5", Text(packs + "HugePack/TwoLayout(Clone)/Count1"));
                // HugePack shows Locked with neither Claim nor Purchase, while MediumPack offers
                // Purchase only.
                Assert.True(Part(packs + "HugePack/Locked").activeInHierarchy);
                Assert.False(Part(packs + "HugePack/Claim").activeInHierarchy || Part(packs + "HugePack/Purchase").activeInHierarchy);

                Part(packs + "HintsBasic").GetComponent<PowerUpPackShopItemBehaviour>().Claim();
                var medium = Part(packs + "MediumPack").GetComponent<PowerUpPackShopItemBehaviour>();
                medium.Purchase();
                // the connector sends each message asynchronously: the two may reach the server in either order
                rig.RunUntil(() => rig.Logged("shop/buy_powerup_pack/1 {\"PackType\":\"MediumPack\"}") == 1
                    && rig.Logged("shop/claim_powerup_pack/1 {\"Type\":\"HintsBasic\"}") == 1, "the claim and the purchase");

                // Dropping hard currency to 150 puts the rig below MediumPack's 200 price.
                Send(rig, "player/inventory_update/1 {\"HardCurrency\":150}");
                rig.RunUntil(() => InventoryUtility.GetResource(ResourceType.HardCurrency) == 150, "the coins");
                medium.Purchase();
                // With too little currency, Purchase creates one out-of-currency window entity
                // carrying the 200 price, and no BuyPowerUpPackMessage is queued.
                var offer = Assert.Single(Pools.scene.GetEntities(Matcher.AllOf(SceneComponentIds.InGameWindow, SceneComponentIds.RequiredHardCurrencyToMakePurchase)));
                Assert.Same(rig.Prefabs.InGameWindows.OutOfHardCurrencyWindow, Component<InGameWindowComponent>(offer, SceneComponentIds.InGameWindow).prefab);
                Assert.Equal(200, offer.requiredHardCurrencyToMakePurchase.ItemPrice);
                Assert.DoesNotContain(Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.MessageToSend)), e => e.messageToSend.message is BuyPowerUpPackMessage);
                // The window entity is destroyed by hand so it does not remain in the scene pool.
                Pools.scene.DestroyEntity(offer);
            }
        }

        [Fact]
        public void AdChestPanelIsUnavailableActiveOrWaitingWithItsCountdown()
        {
            using (var rig = Connected())
            {
                Scene("LobbyScene");
                Open(rig);
                Assert.True(Part("Contents/Chests/AdChest/Unavailable").activeInHierarchy);
                Assert.False(Part("Contents/Chests/AdChest/Active").activeInHierarchy || Part("Contents/Chests/AdChest/Waiting").activeInHierarchy);
                // Forcing the Unavailable panel off shows the panel recomputes its state: within
                // 11 frames it is active again.
                Part("Contents/Chests/AdChest/Unavailable").SetActive(false);
                rig.Frame(11);
                Assert.True(Part("Contents/Chests/AdChest/Unavailable").activeInHierarchy);
                // Without an ad service no local notification is scheduled.
                Assert.False(Has(PersistentComponentIds.LocalNotification));

                // With no stored timestamp the next ad chest is available at once.
                Assert.Equal(TimeSpan.Zero, AdsChestActionPanelBehaviour.GetTimeToNextAdGacha());
                PlayerPrefs.SetInt("LAST_AD_SHOWN_TIMESTAMP", DateTime.Now.GetUnixTime() - 600);
                // An ad shown 600 seconds ago leaves about 3600 − 600 = 3000 seconds; the 2990
                // lower bound allows for time passing during the test.
                Assert.InRange(AdsChestActionPanelBehaviour.GetTimeToNextAdGacha().TotalSeconds, 2990, 3000);
                PlayerPrefs.SetInt("LAST_AD_SHOWN_TIMESTAMP", DateTime.Now.GetUnixTime() - 3600);
                // At 3600 seconds since the last ad the wait is zero again.
                Assert.Equal(TimeSpan.Zero, AdsChestActionPanelBehaviour.GetTimeToNextAdGacha());

                // With an ad service: active once the interval has passed, else waiting with its countdown and a notification.
                AdvertisementPlayingSystem.AdServiceAvailable = true;
                rig.Frame(11);
                Assert.True(Part("Contents/Chests/AdChest/Active").activeInHierarchy);
                Assert.False(Part("Contents/Chests/AdChest/Unavailable").activeInHierarchy);
                PlayerPrefs.SetInt("LAST_AD_SHOWN_TIMESTAMP", DateTime.Now.GetUnixTime() - 600);
                rig.Frame(11);
                Assert.True(Part("Contents/Chests/AdChest/Waiting").activeInHierarchy);
                Assert.False(Part("Contents/Chests/AdChest/Active").activeInHierarchy);
                // The countdown text must read between 00:49:50 and 00:50:00, the same 2990 to
                // 3000 seconds window in hours, minutes and seconds.
                Assert.Matches("^00:(49:[5-9]\\d|50:00)$", Part("Contents/Chests/AdChest/TimeLeft").GetComponent<Text>().text);
                // Entering the waiting state schedules a local notification for when the chest
                // becomes available.
                Assert.True(Has(PersistentComponentIds.LocalNotification));
            }
        }

        [Fact]
        public void VictoriesLeftCountTheRoomsMissionsFromTheLastIncompleteSpot()
        {
            // Shop data is left out; this test needs only castle configuration and progress.
            using (var rig = Connected(withShopData: false))
            {
                // One room with three spots of 3, 2 and 4 missions; the third spot also needs 10
                // progress points to unlock.
                Send(rig, "progress/castle_config/1 {\"CastleConfiguration\":{\"Rooms\":[{\"ProgressPointsToNextRoom\":100,\"Spots\":["
                    + "{\"Missions\":[{},{},{}]},{\"Missions\":[{},{}]},{\"ProgressPointsToUnlock\":10,\"Missions\":[{},{},{},{}]}]}]}}");
                Send(rig, Progress(3, 1, 0));
                rig.RunUntil(() => Has(PersistentComponentIds.PlayerProgress), "the castle progress");
                // Progress 3, 1, 0 leaves 0 + 1 + 4 = 5 missions, so the counter reads 5 and the
                // label is empty.
                Assert.Equal(new[] { "5", "" }, VictoriesLeft(rig));

                Send(rig, Progress(3, 2, 4));
                rig.RunUntil(() => ProgressUtility.GetCastleProgress().Rooms[0].Spots[2].CompletedMissions == 4, "the completed room");
                // With every mission done the counter is empty and the label announces new levels
                // instead.
                Assert.Equal(new[] { "", "New levels coming soon!" }, VictoriesLeft(rig));
            }
        }

        [Fact]
        public void ShopWindow_OutsideTheLobbyOnThePrefabsTabWithoutInventory()
        {
            // This rig is booted but not connected, so the shop opens with no inventory and no
            // shop data.
            using (var rig = new ClientRig(false).Boot())
            {
                rig.Prefabs.InGameWindows.ShopWindow = ShopPrefab(false).gameObject;
                // Outside LobbyScene the shop leaves the castle active both while open and after
                // closing.
                Scene("GameScene");
                var castle = new GameObject("Castle").AddComponent<CastleBehaviour>();

                var shop = Open(rig);

                Assert.True(castle.gameObject.activeInHierarchy);
                Assert.True(Part("Contents/Chests").activeInHierarchy && Part("Tabs/PowerUpPacks").activeInHierarchy);
                var opened = Assert.Single(Events(EventName.market_open));
                // With no tab given, the window opens on the Chests tab.
                Assert.Equal(ShopTab.Chests, opened["Tab"]);
                Assert.False(opened.ContainsKey("Coins"));
                // Closing through the window management system has the same effect as CloseWindow
                // in the lobby test.
                InGameWindowManagementSystem.CloseActiveWindow();
                rig.Frame();
                Assert.False(ShopBehaviour.IsShopOpen());
                Assert.True(castle.gameObject.activeInHierarchy);
            }
        }

        [Fact]
        public void ShopItems_LockedWithoutPowerUpsOtherChestsPurchaseAndPacksWithoutAFittingLayout()
        {
            using (var rig = Connected())
            {
                Scene("LobbyScene");
                // Removing the Bomb, Reshuffle and Hint entries from the inventory locks the
                // Normal chest's Buy button.
                Send(rig, Inventory.Replace("\"Bomb\":1,\"Reshuffle\":1,\"Hint\":1", ""));
                // Adding Rain to the pack that holds Hint 4 gives MediumPack four types, and
                // removing Tornado leaves HugePack one type.
                Send(rig, ShopConfiguration.Replace("{\"Type\":\"Hint\",\"Amount\":4}", "{\"Type\":\"Hint\",\"Amount\":4},{\"Type\":\"Rain\",\"Amount\":1}")
                    .Replace(",{\"Type\":\"Tornado\",\"Amount\":5}", ""));
                // The shop is opened only after the new packs are stored, so items are built from
                // them.
                rig.RunUntil(() => Pools.persistent.powerUpsPacks.PowerUpsPacks[PowerUpsPackType.HugePack].PackContent.Count == 1, "the new packs");
                Open(rig);

                Assert.False(Part("Contents/Chests/Normal/Buy").activeInHierarchy);
                Assert.True(Part("Contents/Chests/Normal/Locked").activeInHierarchy);
                Send(rig, "shop/gacha_receipt/1 {\"IsSuccess\":true,\"Type\":\"Super\"}");
                rig.RunUntil(() => Has(PersistentComponentIds.CompleteGachaPurchaseMessage), "the purchase message");
                rig.Frame(3);
                // A receipt for the Super type is still unconsumed three frames later and records
                // no buy_gacha event.
                Assert.True(Has(PersistentComponentIds.CompleteGachaPurchaseMessage));
                Assert.Empty(Events(EventName.buy_gacha));

                Tab(ShopTab.PowerUpPacks).onClick.Invoke();
                FramesUntil(rig, () => Tab(ShopTab.PowerUpPacks).interactable, "the packs tab");
                // No layout prefab fits four types, so MediumPack gets no layout child at all.
                Assert.Null(Part("Contents/PowerUpPacks/MediumPack").GetComponentInChildren<PowerUpPackShopItemLayout>());
                // HugePack's single remaining type is shown in ExtraLayout with count 5.
                Assert.Equal("5", Text("Contents/PowerUpPacks/HugePack/ExtraLayout(Clone)/Count0"));
                Assert.True(Part("Contents/PowerUpPacks/HugePack/Locked").activeInHierarchy);
                Assert.False(Part("Contents/PowerUpPacks/HintsBasic/Claim").activeInHierarchy);
            }
        }

        /// <summary>
        /// Builds a castle_progress message for one room with 5 progress points and one spot per
        /// argument; Progress(3, 1, 0) gives three spots with 3, 1 and 0 completed missions.
        /// </summary>
        private static string Progress(params int[] completed)
        {
            return "progress/castle_progress/1 {\"CastleProgress\":{\"Rooms\":[{\"ProgressPoints\":5,\"Spots\":["
                + string.Join(",", completed.Select(c => "{\"CompletedMissions\":" + c + "}")) + "]}]}}";
        }

        /// <summary>
        /// Builds a VictoriesLeftCounterBehaviour with two Text children, injects them into its
        /// private fields by name, runs one frame so it updates, then returns the counter and label
        /// texts.
        /// </summary>
        private static string[] VictoriesLeft(ClientRig rig)
        {
            var go = new GameObject("VictoriesLeft");
            var counter = Add<Text>(go, "Counter");
            var label = Add<Text>(go, "Label");
            var behaviour = go.AddComponent<VictoriesLeftCounterBehaviour>();
            PopupsRig.Set(behaviour, "victoriesLeftCounter", counter);
            PopupsRig.Set(behaviour, "victoriesToUnlockLabel", label);
            rig.Frame();
            return new[] { counter.text, label.text };
        }

        /// <summary>
        /// Creates a GameObject named after T with a Text child, which the tests read through
        /// GetComponentInChildren; the Text is added before T so it exists when T is attached.
        /// </summary>
        private static GameObject Counter<T>() where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            Add<Text>(go, "Text");
            go.AddComponent<T>();
            return go;
        }
    }
}
