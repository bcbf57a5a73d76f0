/*
 * Drives one chest card in the shop. It shows the chest's sprites, title, price and possible
 * contents. It keeps a pending-claim counter and the open button in step with the persistent
 * GachasToClaim entity. Player taps become either a GachaBuy scene entity or a ClaimGachaMessage
 * to the server. Start does the setup and subscribes to two persistent groups, which OnDestroy
 * unsubscribes; when a CompleteGachaPurchaseMessage for this chest's type arrives, the card plays
 * the shared new-chest animation toward itself, logs a buy_gacha analytics event and removes the
 * message entity. Because of ExecuteInEditMode, Start also runs in the editor, where prices and
 * contents are skipped and prefabs come from a scene object.
 */
using DG.Tweening;
using JetBrains.Annotations;
using Assets.Scripts.UnityScripts.Popups.Contents.Shop;
using MahjongTaleLogic.Communication;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Extensions;
using MahjongTaleLogic.Communication.Messages.Gamestate.Content;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using Mahjong.Client;
using Mahjong.Shared;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityScripts.Extensions;
using Application = UnityEngine.Application;

namespace UnityScripts.Popups.Contents.Shop
{
    [ExecuteInEditMode]
    public class ChestShopItemBehaviour : MonoBehaviour
    {
        private const string DEFAULT_TITLE_PREVIEW = "FLOOR CHEST";
        private const string DEFAULT_TITLE_IDS = "IDS_SHOP_CHESTS_FLOOR";
        private const GachaType DEFAULT_CHEST_TYPE = GachaType.FloorReward;
        private const string MAX_VALUE = "IDS_MAX";
        
        [SerializeField]
        private Image _chestImage;
        [SerializeField]
        private Image _chestCoverImage;
        [SerializeField]
        private Text _chestNameText;
        [SerializeField]
        private Text _chestPriceText;
        [SerializeField]
        private GameObject _counterContainer;
        [SerializeField]
        private Button _openButton;
        [SerializeField]
        private Animator _chestAnimator;
        [SerializeField]
        private GameObject _coinsItem;
        [SerializeField]
        private GameObject _heartsItem;
        [SerializeField]
        private GameObject _powerupsItem;
        [SerializeField]
        private GameObject _buyButton;
        [SerializeField]
        private GameObject _lockedText;

        /// <summary>
        /// Copies of the public settings as last applied. _chestType is taken from ChestType only
        /// in RefreshChestSprites, and UpdateCounter and OpenChest read it, so they see the default
        /// type until Start has reached that step.
        /// </summary>
        private GachaType _chestType = DEFAULT_CHEST_TYPE;
        private string _titlePreview = DEFAULT_TITLE_PREVIEW;
        private string _titleIds = DEFAULT_TITLE_IDS;
        
        /// <summary>
        /// Per-card settings chosen in the inspector; the private copies above record which values
        /// were applied.
        /// </summary>
        public GachaType ChestType = DEFAULT_CHEST_TYPE;
        public string TitlePreview = DEFAULT_TITLE_PREVIEW;
        public string TitleIds = DEFAULT_TITLE_IDS;

        private void Awake()
        {
            // Setting the translation key here, before Start, means the name label has its key
            // even when Start returns early because no prefabs were found.
            RefreshTitleIds();
        }

        void Start()
        {
            var prefabs = GetPrefabs();
            // In the editor with no PrefabsEntityCreator object in the scene, setup stops here and
            // no group handlers are attached.
            if (prefabs == null)
                return;

            RefreshChestSprites(prefabs);
            RefreshTitleIds();
            RefreshTitlePreview();

            // Both handlers stay attached until OnDestroy, so they also fire while the card is
            // inactive.
            Pools.persistent.GetGroup(PersistentMatcher.GachasToClaim).OnEntityAdded += OnGachasToClaimChanged;
            Pools.persistent.GetGroup(PersistentMatcher.CompleteGachaPurchaseMessage).OnEntityAdded += OnCompleteGachaPurchaseMessageAdded;
            UpdateCounter();

            // Contents and price need runtime pool data, so the editor preview skips them.
            if (Application.isPlaying)
            {
                PrepareChestContent();
                var gachaCosts = Pools.persistent.GetGroup(PersistentMatcher.GachaCosts).GetSingleEntity().gachaCosts.costs;
                // The price label is left unchanged when the chest type has no entry in the gacha
                // costs.
                if (_chestPriceText != null && gachaCosts.ContainsKey(ChestType))
                {
                    _chestPriceText.text = gachaCosts[ChestType].amount.ToString();
                }
            }            
        }

        private void OnEnable()
        {
            UpdateCounter();
        }

        /// <summary>
        /// Hides or fills the coins, hearts and power-up badges from the content overview for
        /// ChestType. It only ever deactivates badges, so a badge hidden here stays hidden.
        /// Indexing the overview throws if ChestType has no entry.
        /// </summary>
        private void PrepareChestContent()
        {
            var contentOverview = Pools.persistent.gachaContentOverview.gachaContentOverviews[ChestType];

            var goldAmountRange = contentOverview.GoldAmount;
            // Coins are hidden only when both ends of the gold range are zero, so a range of 0 to
            // 50 still shows the badge.
            if (goldAmountRange.RangeStart == 0 && goldAmountRange.RangeEnd == 0)
            {
                _coinsItem.SetActive(false);
            }

            var heartsAmount = contentOverview.HeartsAmount;
            if (heartsAmount == 0)
            {
                _heartsItem.SetActive(false);
            }
            else
            {
                var maxResourceLimit = InventoryUtility.GetMaxResourceLimit(ResourceType.EnergyPoints);
                // Amounts at or above the energy cap show the translated IDS_MAX text instead of a
                // number. With a cap of 5, an amount of 4 shows "4", while 5 or 12 show the max
                // text.
                if (heartsAmount < maxResourceLimit)
                {
                    _heartsItem.GetComponentInChildren<Text>().text = heartsAmount.ToString();
                }
                else
                {
                    var texts = Pools.persistent.GetGroup(PersistentMatcher.TranslatedTexts).GetSingleEntity().translatedTexts.texts;
                    _heartsItem.GetComponentInChildren<Text>().text = texts[MAX_VALUE];
                }
            }

            var powerupsAmount = contentOverview.PowerupsAmount;
            if (powerupsAmount == 0)
            {
                _powerupsItem.SetActive(false);
            }
            else
            {
                _powerupsItem.GetComponentInChildren<Text>().text = powerupsAmount.ToString();
            }
        }

        /// <summary>
        /// Runs for every new purchase-complete message; messages for other chest types are left to
        /// their own cards.
        /// </summary>
        private void OnCompleteGachaPurchaseMessageAdded(Entitas.Group group, Entitas.Entity entity, int index, Entitas.IComponent component)
        {
            if (!entity.hasCompleteGachaPurchaseMessage)
                return;

            if (entity.completeGachaPurchaseMessage.message.Type != ChestType)
                return;

            var gachaType = entity.completeGachaPurchaseMessage.message.Type;
            // The chest flies to this card's image position; a NewChestAnimationBehaviour must
            // exist in the scene.
            var newChestAnimation = FindObjectOfType<NewChestAnimationBehaviour>();
            newChestAnimation.Animate(gachaType, _chestImage.transform.position);
            SendBuyGachaEvent(gachaType);

            // Destruction is deferred by 0.1 s instead of happening inside this group event, so
            // other cards handling the same event still find the component that the check above
            // reads.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                Pools.persistent.SafeDestroyEntity(entity);
            });
        }
        
        /// <summary>
        /// Builds the Price, Currency and Type parameters for a buy_gacha analytics event and
        /// queues it on a new persistent entity. FloorReward logs price 1 in Free. Any other type
        /// takes its amount and resource type from the gacha costs, with HardCurrency reported as
        /// Coins, and falls back to price 1 in Ad when the type has no cost entry.
        /// </summary>
        public static void SendBuyGachaEvent(GachaType gachaType)
        {
            var analyticsParameters = new AnalyticsParameters();
            int price;
            string currency;
            if (gachaType == GachaType.Advertisement)
            {
                price = 1;
                currency = "Ad";
            }

            if (gachaType == GachaType.FloorReward)
            {
                price = 1;
                currency = "Free";
            }
            else
            {                
                var gachaCosts = Pools.persistent.GetSingleEntity(PersistentMatcher.GachaCosts).gachaCosts.costs;
                if (gachaCosts.ContainsKey(gachaType))
                {
                    price = gachaCosts[gachaType].amount;
                    currency = gachaCosts[gachaType].type == ResourceType.HardCurrency ? "Coins" : gachaCosts[gachaType].type.ToString();
                }
                else
                {
                    price = 1;
                    currency = "Ad";
                }
            }

            analyticsParameters.Add("Price", price);
            analyticsParameters.Add("Currency", currency);
            analyticsParameters.Add("Type", gachaType.ToString());

            var entity = Pools.persistent.CreateEntity();
            entity.AddAnalyticsEvent(EventName.buy_gacha, EventCategory.shop, analyticsParameters);
        }

        private void OnGachasToClaimChanged(Entitas.Group group, Entitas.Entity entity, int index, Entitas.IComponent component)
        {
            UpdateCounter();
        }

        /// <summary>
        /// Reads this chest type's pending count from the GachasToClaim entity, using 0 when the
        /// type is missing. It then switches the counter badge, the animator's ChestAvailable flag
        /// and the open button on or off together. It does nothing when no such entity exists yet.
        /// </summary>
        private void UpdateCounter()
        {
            var gachasToClaim = Pools.persistent.GetGroup(PersistentMatcher.GachasToClaim).GetSingleEntity();
            if (gachasToClaim == null)
                return;

            var counter = gachasToClaim.gachasToClaim.gachasToClaimCounts.GetByKeyOrDefault(_chestType, 0);
            if (counter == 0)
            {
                _counterContainer.SetActive(false);

                _chestAnimator.SetBool("ChestAvailable", false);
                // Turning off raycastTarget as well as interactable means the disabled button no
                // longer catches taps.
                _openButton.GetComponent<Image>().raycastTarget = false;
                _openButton.interactable = false;
            }
            else
            {
                _counterContainer.SetActive(true);
                // The true argument also finds the label if the label itself is inactive.
                _counterContainer.GetComponentsInChildren<Text>(true)[0].text = counter.ToString();
                _chestAnimator.SetBool("ChestAvailable", true);
                _openButton.GetComponent<Image>().raycastTarget = true;
                _openButton.interactable = true;
            }
            
            // The buy button appears only when the inventory holds at least one unlocked power-up
            // slot; otherwise the locked text is shown.
            var unlockedSlots = ClientInventoryUtility.GetSingleInventoryEntity().powerUpsInventory.PowerUps.Keys.ToList();            
            var hasUnlockedAnySlot = unlockedSlots.Any();

            if (_buyButton != null && _lockedText != null)
            {
                _buyButton.SetActive(hasUnlockedAnySlot);
                _lockedText.SetActive(!hasUnlockedAnySlot);
            }
        }

        /// <summary>
        /// At runtime the prefabs come from PrefabsUtility. In the editor they are read from a
        /// PrefabsEntityCreatorBehaviour on a root object named PrefabsEntityCreator, and null is
        /// returned when that object is absent.
        /// </summary>
        [CanBeNull]
        private static PrefabsComponent GetPrefabs()
        {
            if (Application.isPlaying)
            {
                return PrefabsUtility.GetPrefabs();
            }

            var fakePrefabs = GameObject.Find("/PrefabsEntityCreator");
            if (fakePrefabs == null)
            {
                return null;
            }

            var behaviour = fakePrefabs.GetComponent<PrefabsEntityCreatorBehaviour>();
            return behaviour.prefabs;
        }

        /// <summary>
        /// Points the name label's translation component at TitleIds; RefreshTitlePreview then
        /// writes TitlePreview as the visible text.
        /// </summary>
        private void RefreshTitleIds()
        {
            var translatedTextBehaviour = _chestNameText.GetComponent<TranslatedTextBehaviour>();
            translatedTextBehaviour.textKey = TitleIds;
            _titleIds = TitleIds;
        }

        private void RefreshTitlePreview()
        {
            _chestNameText.text = TitlePreview;
            _titlePreview = TitlePreview;
        }

        /// <summary>
        /// Looks up ChestType among the prefabs' chest sprites, so a type without an entry throws
        /// here.
        /// </summary>
        private void RefreshChestSprites(PrefabsComponent prefabs)
        {
            _chestImage.sprite = prefabs.GachaChests[ChestType].Chest;
            _chestCoverImage.sprite = prefabs.GachaChests[ChestType].Cover;
            _chestType = ChestType;
        }

        [UsedImplicitly]
        public void OpenChest()
        {
            DOVirtual.DelayedCall(0.4f, () =>
            {
                var message = new ClaimGachaMessage
                {
                    Type = _chestType
                };
                ClientConnectionUtility.SendMessageToServer(message, true);
            });
        }

        private void OnDestroy()
        {
            Pools.persistent.GetGroup(PersistentMatcher.GachasToClaim).OnEntityAdded -= OnGachasToClaimChanged;
            Pools.persistent.GetGroup(PersistentMatcher.CompleteGachaPurchaseMessage).OnEntityAdded -= OnCompleteGachaPurchaseMessageAdded;
        }

        [UsedImplicitly]
        public void BuyChest()
        {
            var scene = Pools.scene;
            var entity = scene.CreateEntity();
            entity.AddGachaBuy(ChestType);
        }
    }
}
