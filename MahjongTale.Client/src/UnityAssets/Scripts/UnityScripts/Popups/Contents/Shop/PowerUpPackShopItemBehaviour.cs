/*
 * Runs one power-up pack card. OnEnable loads the pack's configuration and shows either the locked
 * info, a claim button or a purchase button. Start fills in the price, the translated name and a
 * content layout; Unity calls OnEnable before Start, which is why Start can read _packConfig.
 * Purchase and Claim send messages to the server for _packToDisplay, and Purchase first checks
 * hard currency and offers more coins instead when the player is short.
 */
using System.Linq;
using JetBrains.Annotations;
using Mahjong.Client;
using MahjongTaleLogic.Communication;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Extensions;
using MahjongTaleLogic.Communication.Messages.Gamestate.Shop;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using Mahjong.Shared;
using UnityEngine;
using UnityEngine.UI;

namespace UnityScripts.Popups.Contents.Shop
{
    public class PowerUpPackShopItemBehaviour : MonoBehaviour
    {
        [SerializeField]
        private PowerUpsPackType _packToDisplay;
        [SerializeField]
        private Text _priceLabel;
        [SerializeField]
        private Text _nameLabel;
        [SerializeField]
        private GameObject _purchaseButton;
        [SerializeField]
        private GameObject _claimButton;
        [SerializeField]
        private GameObject _lockedInfo;

        private PowerUpsPackConfiguration _packConfig;

        public void Start()
        {
            var prefabs = PrefabsUtility.GetPrefabs();
            GameObject instantiatedContent = null;


            _priceLabel.text = _packConfig.PackPrice.ToString();

            // The name key is built from the upper-cased pack type; for example, a type named
            // Extra reads IDS_EXTRA_PACK_NAME.
            _nameLabel.text = IdsUtility.GetTextFromIds($"IDS_{_packToDisplay.ToString().ToUpper()}_PACK_NAME");

            // A layout registered for this pack type wins. Otherwise the layout is chosen by how
            // many elements the pack contains, and a single-element pack borrows the Extra layout.
            if (prefabs.PowerUpsPacksLayouts.ContainsKey(_packToDisplay))
            {
                instantiatedContent = Instantiate(prefabs.PowerUpsPacksLayouts[_packToDisplay], transform);
            }
            else
            {
                switch (_packConfig.PackContent.Count)
                {
                    case 3:
                        instantiatedContent = Instantiate(prefabs.ThreeElementsPowerUpPack, transform);
                        break;
                    case 2:
                        instantiatedContent = Instantiate(prefabs.TwoElementsPowerUpPack, transform);
                        break;
                    case 1:
                        instantiatedContent = Instantiate(prefabs.PowerUpsPacksLayouts[PowerUpsPackType.Extra], transform);
                        break;
                }
            }

            // A pack with a count other than 1, 2 or 3 and no dedicated layout ends here with an
            // error and shows no content.
            if (instantiatedContent == null)
            {
                Debug.LogError("Couldn't find appropriate layout for pack config");
                return;
            }

            var layout = instantiatedContent.GetComponent<PowerUpPackShopItemLayout>();
            var packContentElements = _packConfig.PackContent.ToList();
            // Elements fill slots in order, so the layout needs at least as many slots as the pack
            // has elements.
            for (int i = 0; i < packContentElements.Count; i++)
            {
                var elementType = packContentElements[i].Type;
                var elementAmount = packContentElements[i].Amount;
                layout.Slots[i].Fill(elementType, elementAmount);
            }
        }

        private void RefreshButtons()
        {
            // Owning at least one pack of this type shows Claim instead of Purchase.
            var numberOfPacks = Pools.persistent.powerUpPacksInventory.PowerUpsPacks.GetByKeyOrDefault(_packToDisplay, 0);
            if (numberOfPacks > 0)
            {
                _claimButton.SetActive(true);
                _purchaseButton.SetActive(false);
            }
            else
            {
                _claimButton.SetActive(false);
                _purchaseButton.SetActive(true);
            }
        }

        private void RefreshPackControls()
        {
            // A locked pack hides both buttons and shows the locked info.
            if (!IsPackUnlocked(_packConfig))
            {
                _lockedInfo.gameObject.SetActive(true);
                _claimButton.SetActive(false);
                _purchaseButton.SetActive(false);
            }
            else
            {
                _lockedInfo.gameObject.SetActive(false);
                RefreshButtons();
            }
        }

        [UsedImplicitly]
        public void Purchase()
        {
            var coins = InventoryUtility.GetResource(ResourceType.HardCurrency);
            // Example: with a price of 100 and 60 coins, the coin offer opens for 100 and no
            // purchase message is sent.
            if (coins < _packConfig.PackPrice)
            {
                ClientInventoryUtility.OfferHardCurrencyPurchase(_packConfig.PackPrice);
                return;
            }

            var message = new BuyPowerUpPackMessage
            {
                PackType = _packToDisplay
            };
            ClientConnectionUtility.SendMessageToServer(message, false);
        }

        [UsedImplicitly]
        public void Claim()
        {
            var message = new ClaimPowerUpPackMessage
            {
                Type = _packToDisplay
            };
            ClientConnectionUtility.SendMessageToServer(message, false);
        }

        /// <summary>
        /// A pack counts as unlocked only when every power-up it contains already has a key in the
        /// power-ups inventory; a pack with no content counts as unlocked.
        /// </summary>
        private bool IsPackUnlocked(PowerUpsPackConfiguration packConfiguration)
        {
            var unlockedSlots = Pools.persistent.powerUpsInventory.PowerUps;
            foreach (var element in packConfiguration.PackContent)
            {
                if (!unlockedSlots.ContainsKey(element.Type))
                {
                    return false;
                }
            }

            return true;
        }
        
        private void OnEnable()
        {
            // Re-read on every enable, so the controls reflect the current inventory each time the
            // card is shown. The lookup throws if the pack type has no configuration.
            _packConfig = Pools.persistent.powerUpsPacks.PowerUpsPacks[_packToDisplay];
            RefreshPackControls();
        }
    }
}
