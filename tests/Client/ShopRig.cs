/*
 * Sets up a client for the shop tests and gives them look-ups inside the open shop. Connected
 * boots a rig, fills its prefabs, points the network settings at the rig's server and clicks
 * connect. It then sends the inventory, shop, collections, chest and client-config messages and
 * waits until the client holds them. The prefab builders attach each behaviour's serialized fields
 * by name through PopupsRig.Set. Open, Part, Text and Tab find the one ShopBehaviour in the scene,
 * so a shop must be open before they are called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Assets.Scripts.UnityScripts.Popups.Contents.Shop;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.Network;
using MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow;
using MahjongTaleClient.UnityScripts.Popups.Contents.Shop;
using MahjongTaleLogic.Communication.Enumerations;
using UnityEngine;
using UnityEngine.UI;
using UnityScripts.Popups.Contents.Shop;
using Xunit;

namespace MahjongTale.Tests.Client
{
    // The shop's tests' own helpers: a client connected to the stand-in server, which sends the shop's data; the shop
    // window prefab as Unity loads it (serialized fields set as Unity's serializer would); look-ups in the open shop.
    internal static class ShopRig
    {
        /// <summary>
        /// Server messages pushed by Connected as they are; the shop tests read prices, amounts and
        /// pack contents from them.
        /// </summary>
        public const string Inventory = "player/inventory_update/1 {\"EnergyPoints\":3,\"EnergyPointsLimit\":5,\"HardCurrency\":500,"
            + "\"PlayersPowerUps\":{\"Bomb\":1,\"Reshuffle\":1,\"Hint\":1},\"PowerUpPacks\":{\"HintsBasic\":1}}";
        public const string Collections = "content/players_collections/1 {\"GachasToClaim\":[{\"Type\":\"Normal\",\"Amount\":2},{\"Type\":\"Super\",\"Amount\":1}]}";
        public const string ShopConfiguration = "shop/open_shop_response/1 {\"CashPacks\":["
            + "{\"Id\":1,\"Quantity\":500,\"Value\":4.99,\"CurrencyCode\":\"USD\",\"IsMostPopular\":true,\"IsOneOfPopularOffers\":true},"
            + "{\"Id\":2,\"Quantity\":100,\"Value\":0.99,\"CurrencyCode\":\"USD\"},"
            + "{\"Id\":3,\"Quantity\":2500,\"Value\":19.99,\"CurrencyCode\":\"USD\",\"IsBestValue\":true,\"IsOneOfPopularOffers\":true},"
            + "{\"Id\":4,\"Quantity\":1200,\"Value\":9.99,\"CurrencyCode\":\"USD\"},"
            + "{\"Id\":5,\"Quantity\":250,\"BonusQuantity\":50,\"Value\":1.99,\"CurrencyCode\":\"USD\",\"IsBestValue\":true,\"IsOneOfPopularOffers\":true},"
            + "{\"Id\":6,\"Quantity\":6000,\"Value\":49.99,\"CurrencyCode\":\"USD\"}],"
            + "\"GachaPrices\":{\"Normal\":100},\"PowerUpsPacks\":{"
            + "\"HintsBasic\":{\"PackPrice\":50,\"PackContent\":[{\"Type\":\"Hint\",\"Amount\":3}]},"
            + "\"MediumPack\":{\"PackPrice\":200,\"PackContent\":[{\"Type\":\"Bomb\",\"Amount\":1},{\"Type\":\"Reshuffle\",\"Amount\":2},{\"Type\":\"Hint\",\"Amount\":4}]},"
            + "\"HugePack\":{\"PackPrice\":900,\"PackContent\":[{\"Type\":\"Bomb\",\"Amount\":5},{\"Type\":\"Tornado\",\"Amount\":5}]}}}";
        public const string Overviews = "content/gacha_content_overviews/1 {\"GachaContentOverviews\":{"
            + "\"Normal\":{\"PowerupsAmount\":2,\"HeartsAmount\":5,\"GoldAmount\":{\"RangeStart\":10,\"RangeEnd\":50}},"
            + "\"FloorReward\":{\"HeartsAmount\":2,\"GoldAmount\":{}}}}";
        public const string ClientConfig = "connection/client_config/1 {\"ClientConfig\":{\"AdGachaOpenInterval\":3600}}";

        // Booted, connected as a development build, with the shop's data from the server and its prefabs.
        public static ClientRig Connected(bool withShopData = true)
        {
            // The invariant culture keeps number and price text formatted the same way on every
            // machine the tests run on.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var rig = new ClientRig().Boot();
            FillPrefabs(rig.Prefabs);
            PlayerPrefs.SetString(ClientNetworkManager.SERVER_HOST, "127.0.0.1");
            PlayerPrefs.SetString(ClientNetworkManager.SERVER_PORTS, rig.Server.Port.ToString());
            // The connection starts the way a player starts it, through the connect button, with
            // the host and port saved in PlayerPrefs just before.
            new GameObject("Connect").AddComponent<ConnectButtonBehaviour>().OnClick();
            rig.RunUntil(() => rig.NetworkManager.FullyInitialized, "full initialization");
            if (withShopData)
            {
                foreach (var message in new[] { Inventory, ShopConfiguration, Collections, Overviews, ClientConfig }) Send(rig, message);
                // Connected waits only for the ClientConfig and GachasToClaim components; it
                // returns once both exist in the persistent pool.
                rig.RunUntil(() => Has(PersistentComponentIds.ClientConfig) && Has(PersistentComponentIds.GachasToClaim), "the shop's data");
            }
            return rig;
        }

        public static void Send(ClientRig rig, string message)
        {
            // The reply names the number of clients reached, so the assertion fails unless exactly
            // one client is connected.
            Assert.Equal("pushed to 1 client(s)", rig.Server.Execute("send " + message));
        }

        public static bool Has(int persistentComponent)
        {
            // True when at least one persistent entity carries the component.
            return Pools.persistent.GetGroup(Matcher.AllOf(persistentComponent)).count > 0;
        }

        // The scene the missing lobby (or game) loaded.
        public static void Scene(string name)
        {
            Pools.persistent.CreateEntity().AddComponent(PersistentComponentIds.CurrentScene, new CurrentSceneComponent { name = name });
        }

        public static T Component<T>(Entity entity, int index)
        {
            // A plain cast: it throws if the component at that index is of another type.
            return (T)entity.GetComponent(index);
        }

        public static List<AnalyticsParameters> Events(EventName name)
        {
            // Ordering by creationIndex keeps the events in the order they were logged, which lets
            // tests index the list by position.
            return Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.AnalyticsEvent))
                .OrderBy(e => e.creationIndex)
                .Select(e => Component<AnalyticsEventComponent>(e, PersistentComponentIds.AnalyticsEvent))
                .Where(e => e.name == name).Select(e => e.parameters).ToList();
        }

        // The shop window as the lobby opens it; then frames until the opening slide has ended.
        public static ShopBehaviour Open(ClientRig rig, ShopTab? tab = null, params ShopTab[] disabled)
        {
            // The shop opens from an InGameWindow entity carrying the shop prefab, with the
            // optional initial tab and disabled tabs on the same entity.
            var entity = Pools.scene.CreateEntity().AddInGameWindow(rig.Prefabs.InGameWindows.ShopWindow);
            if (tab.HasValue) entity.AddInitialShopTab(tab.Value);
            if (disabled.Length > 0) entity.AddShopTabsToDisable(disabled);
            rig.Frame();
            // With no tab given, the wait follows the Chests tab; it ends when that tab's Selected
            // part is active and its header button is interactable.
            var selected = tab ?? ShopTab.Chests;
            FramesUntil(rig, () => Part("Tabs/" + selected + "/Selected").activeInHierarchy && Tab(selected).interactable, "the opening slide");
            return UnityEngine.Object.FindObjectOfType<ShopBehaviour>();
        }

        public static void FramesUntil(ClientRig rig, Func<bool> condition, string what)
        {
            // At most 40 frames are run; the final assertion names what was awaited if the
            // condition still fails.
            for (var i = 0; i < 40 && !condition(); i++) rig.Frame();
            Assert.True(condition(), "frames ran out waiting for " + what);
        }

        public static GameObject Part(string path)
        {
            // Looks the path up under the shop's transform; if no shop is open, the lookup itself
            // fails before the assertion.
            var found = UnityEngine.Object.FindObjectOfType<ShopBehaviour>().transform.Find(path);
            Assert.True(found != null, "no " + path);
            return found.gameObject;
        }

        public static string Text(string path)
        {
            // Includes inactive children, so text in hidden parts can still be read.
            return Part(path).GetComponentsInChildren<Text>(true)[0].text;
        }

        public static Button Tab(ShopTab tab)
        {
            return Part("Tabs/" + tab + "/Header").GetComponent<Button>();
        }

        public static GameObject Go(GameObject parent, string name, bool active = true)
        {
            // Parts created inactive stay hidden until the shop code activates them.
            var go = ClientRig.Child(parent, name);
            go.SetActive(active);
            return go;
        }

        public static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
        {
            return Go(parent, name, active).AddComponent<T>();
        }

        private static GameObject Labelled(GameObject parent, string name)
        {
            // The part gets a child named "Text" with a Text component, for fields that expect a
            // labelled object.
            var go = Go(parent, name);
            Add<Text>(go, "Text");
            return go;
        }

        private static void FillPrefabs(PrefabsComponent prefabs)
        {
            prefabs.InGameWindows.ShopWindow = ShopPrefab().gameObject;
            prefabs.GachaChests = new PrefabsComponent.DictionaryOfGachaChests();
            // Every GachaType gets chest and cover sprites, and every PowerUpType a button sprite,
            // so a lookup by any value finds an entry.
            foreach (GachaType type in Enum.GetValues(typeof(GachaType)))
            {
                prefabs.GachaChests[type] = new PrefabsComponent.GachaSprites { Chest = new Sprite(), Cover = new Sprite() };
            }
            prefabs.PowerUpButtons = new PrefabsComponent.DictionaryOfPowerUpPrefabs();
            foreach (PowerUpType type in Enum.GetValues(typeof(PowerUpType)))
            {
                prefabs.PowerUpButtons[type] = new PrefabsComponent.PowerUpSprites { PowerUpButton = new Sprite() };
            }
            // Only HintsBasic and Extra get their own layouts, each with one slot; separate
            // layouts with two and three slots are also registered.
            prefabs.PowerUpsPacksLayouts = new PrefabsComponent.PowerUpsPacksLayoutsDictionary
            {
                { PowerUpsPackType.HintsBasic, Layout("HintsLayout", 1) }, { PowerUpsPackType.Extra, Layout("ExtraLayout", 1) }
            };
            prefabs.TwoElementsPowerUpPack = Layout("TwoLayout", 2);
            prefabs.ThreeElementsPowerUpPack = Layout("ThreeLayout", 3);
        }

        private static GameObject Layout(string name, int slots)
        {
            return ClientRig.Prefab<PowerUpPackShopItemLayout>((layout, root) =>
            {
                root.name = name;
                layout.Slots = new List<PowerUpPackShopItemLayout.PowerUpPackElementSlot>();
                // Each slot gets its own Icon and Count children, numbered by position and wired
                // into the slot's private fields.
                for (var i = 0; i < slots; i++)
                {
                    var slot = new PowerUpPackShopItemLayout.PowerUpPackElementSlot();
                    PopupsRig.Set(slot, "_icon", Add<Image>(root, "Icon" + i));
                    PopupsRig.Set(slot, "_countText", Add<Text>(root, "Count" + i));
                    layout.Slots.Add(slot);
                }
            }).gameObject;
        }

        // Tabs (header buttons wired to OnHeaderClicked as in the editor) and their contents beside them; the chests
        // tab holds a Normal and a FloorReward chest and the ad chest panel, the hard-currency tab the two lists of
        // cash packs, the power-up packs tab three packs; the new-chest animation over them.
        public static ShopBehaviour ShopPrefab(bool withItems = true)
        {
            return ClientRig.Prefab<ShopBehaviour>((shop, root) =>
            {
                // The prefab's initial tab is Chests, the same tab Open waits for when none is
                // given.
                PopupsRig.Set(shop, "_initialTab", ShopTab.Chests);
                var tabs = Go(root, "Tabs");
                var contents = Go(root, "Contents");
                foreach (ShopTab type in Enum.GetValues(typeof(ShopTab)))
                {
                    // Each tab's content sits under Contents, beside the tab rather than inside
                    // it, with a 100 by 300 size.
                    var content = Go(contents, type.ToString());
                    content.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 300);
                    var tabObject = Go(tabs, type.ToString());
                    var tab = tabObject.AddComponent<ShopTabBehaviour>();
                    tab.TabType = type;
                    tab._tabContent = content;
                    // The Selected header starts inactive and Normal active; Open's wait depends
                    // on the shop activating Selected.
                    PopupsRig.Set(tab, "_selectedTabHeader", Go(tabObject, "Selected", false));
                    PopupsRig.Set(tab, "_normalTabHeader", Go(tabObject, "Normal"));
                    Add<Button>(tabObject, "Header").onClick.AddPersistentListener(tab.OnHeaderClicked);
                    // Without items the prefab keeps the tabs and their headers but leaves every
                    // content empty.
                    if (!withItems) continue;
                    if (type == ShopTab.Chests) ChestsContent(content);
                    if (type == ShopTab.HardCurrency) CashPacksContent(content);
                    if (type == ShopTab.PowerUpPacks) PowerUpPacksContent(content);
                }

                // The new-chest animation object, with its dim, cover, chest image and container,
                // sits above the tabs; its dim colour is half-transparent black.
                var animation = Go(root, "NewChest");
                var container = Go(animation, "Container");
                var newChest = animation.AddComponent<NewChestAnimationBehaviour>();
                PopupsRig.Set(newChest, "_animationDim", Add<Image>(animation, "Dim"));
                PopupsRig.Set(newChest, "_chestCover", Add<Image>(container, "Cover"));
                PopupsRig.Set(newChest, "_chest", Add<Image>(container, "Chest"));
                PopupsRig.Set(newChest, "_chestContainer", container);
                PopupsRig.Set(newChest, "_dimColor", new Color(0, 0, 0, 0.5f));
            });
        }

        private static void ChestsContent(GameObject content)
        {
            foreach (var type in new[] { GachaType.Normal, GachaType.FloorReward })
            {
                var go = Go(content, type.ToString());
                var chest = go.AddComponent<ChestShopItemBehaviour>();
                chest.ChestType = type;
                // Only the Normal chest gets a title id and preview text; the FloorReward chest
                // has neither.
                if (type == GachaType.Normal)
                {
                    chest.TitleIds = "IDS_SHOP_CHESTS_NORMAL";
                    chest.TitlePreview = "NORMAL CHEST";
                }
                PopupsRig.Set(chest, "_chestImage", Add<Image>(go, "Chest"));
                PopupsRig.Set(chest, "_chestCoverImage", Add<Image>(go, "Cover"));
                PopupsRig.Set(chest, "_chestNameText", Add<TranslatedTextBehaviour>(go, "Name").GetComponent<Text>());
                PopupsRig.Set(chest, "_chestPriceText", Add<Text>(go, "Price"));
                // The counter and the coins, hearts and power-ups items each get a child Text to
                // write into.
                foreach (var part in new[] { "_counterContainer", "_coinsItem", "_heartsItem", "_powerupsItem" }) PopupsRig.Set(chest, part, Labelled(go, part));
                var open = Go(go, "Open");
                open.AddComponent<Image>();
                PopupsRig.Set(chest, "_openButton", open.AddComponent<Button>());
                PopupsRig.Set(chest, "_chestAnimator", go.AddComponent<Animator>());
                PopupsRig.Set(chest, "_buyButton", Go(go, "Buy"));
                PopupsRig.Set(chest, "_lockedText", Go(go, "Locked"));
            }

            var ad = Go(content, "AdChest");
            var panel = ad.AddComponent<AdsChestActionPanelBehaviour>();
            // The ad chest panel starts in its active state, with the waiting and unavailable
            // objects hidden.
            PopupsRig.Set(panel, "_activeObject", Go(ad, "Active"));
            PopupsRig.Set(panel, "_waitingObject", Go(ad, "Waiting", false));
            PopupsRig.Set(panel, "_unavailableObject", Go(ad, "Unavailable", false));
            PopupsRig.Set(panel, "_timeLeftCounter", Add<Text>(ad, "TimeLeft"));
        }

        private static void CashPacksContent(GameObject content)
        {
            var cashPacks = content.AddComponent<CashPackShopContentBehaviour>();
            // the popular offers shown, all offers hidden until the flip shows them
            var all = CashPacksList(content, "All");
            all.SetActive(false);
            PopupsRig.Set(cashPacks, "_allItemsContainer", all);
            PopupsRig.Set(cashPacks, "_selectedOffersContainer", CashPacksList(content, "Popular"));
        }

        private static GameObject CashPacksList(GameObject content, string name)
        {
            var list = Go(content, name);
            var layout = Go(list, "Layout");
            layout.AddComponent<VerticalLayoutGroup>();
            // Each list has five cash pack items under a vertical layout; ShopConfiguration sends
            // six packs.
            for (var i = 0; i < 5; i++)
            {
                var go = Go(layout, i.ToString());
                var item = go.AddComponent<CashPackShopItemBehaviour>();
                PopupsRig.Set(item, "_cashPackSizeText", Add<Text>(go, "Size"));
                var buy = Go(go, "Buy");
                Add<Text>(buy, "Price");
                PopupsRig.Set(item, "_cashPackBuyButton", buy.AddComponent<Button>());
                // The most-popular and best-value marks start hidden, so a shown mark was turned
                // on by the shop.
                PopupsRig.Set(item, "_mostPopularObject", Go(go, "MostPopular", false));
                PopupsRig.Set(item, "_bestPriceObject", Go(go, "BestValue", false));
                PopupsRig.Set(item, "_oldValueLabel", Labelled(go, "OldValue"));
            }
            return list;
        }

        private static void PowerUpPacksContent(GameObject content)
        {
            // The same three packs that ShopConfiguration prices; each starts with its locked info
            // hidden.
            foreach (var type in new[] { PowerUpsPackType.HintsBasic, PowerUpsPackType.MediumPack, PowerUpsPackType.HugePack })
            {
                var go = Go(content, type.ToString());
                var pack = go.AddComponent<PowerUpPackShopItemBehaviour>();
                PopupsRig.Set(pack, "_packToDisplay", type);
                PopupsRig.Set(pack, "_priceLabel", Add<Text>(go, "Price"));
                PopupsRig.Set(pack, "_nameLabel", Add<Text>(go, "Name"));
                PopupsRig.Set(pack, "_purchaseButton", Go(go, "Purchase"));
                PopupsRig.Set(pack, "_claimButton", Go(go, "Claim"));
                PopupsRig.Set(pack, "_lockedInfo", Go(go, "Locked", false));
            }
        }
    }
}
