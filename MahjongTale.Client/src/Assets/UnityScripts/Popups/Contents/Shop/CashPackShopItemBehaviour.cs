/*
 * Shows one cash pack in the shop and buys it. Initialize stores the configuration, fills the
 * total amount, the pre-bonus amount and the price, and chooses the badge. The buy button creates
 * a BuyCashPack entity with the stored pack's Id.
 */
using System;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using UnityEngine;
using UnityEngine.UI;

namespace MahjongTaleClient.UnityScripts.Popups.Contents.Shop
{
    public class CashPackShopItemBehaviour : MonoBehaviour
    {
        [SerializeField] private Text _cashPackSizeText;
        [SerializeField] private Button _cashPackBuyButton;
        [SerializeField] private GameObject _mostPopularObject;
        [SerializeField] private GameObject _bestPriceObject;
        [SerializeField] private GameObject _oldValueLabel;

        public CashPackConfiguration CashPackConfiguration { get; private set; }

        public void Initialize(CashPackConfiguration cashPackConfiguration)
        {
            CashPackConfiguration = cashPackConfiguration;
            // The total includes the bonus. "##,###" groups thousands, so 1500 + 300 shows as
            // 1,800, and a total of 0 renders as an empty string.
            _cashPackSizeText.text = (cashPackConfiguration.Quantity + cashPackConfiguration.BonusQuantity).ToString("##,###");
            _oldValueLabel.GetComponentsInChildren<Text>(true)[0].text = cashPackConfiguration.Quantity.ToString("##,###");
            _cashPackBuyButton.GetComponentsInChildren<Text>(true)[0].text = String.Format("{0:0.00} {1}", cashPackConfiguration.Value, cashPackConfiguration.CurrencyCode);
            // A pack with any bonus counts as a special offer. It shows the struck old value and
            // suppresses both badges. Among the badges, best value takes precedence over most
            // popular.
            var isSpecialOffer = cashPackConfiguration.BonusQuantity > 0;
            _oldValueLabel.SetActive(isSpecialOffer);
            _bestPriceObject.SetActive(false);
            _mostPopularObject.SetActive(false);
            if (cashPackConfiguration.IsBestValue && !isSpecialOffer)
            {
                _bestPriceObject.SetActive(true);
            }
            else if (cashPackConfiguration.IsMostPopular && !isSpecialOffer)
            {
                _mostPopularObject.SetActive(true);
            }
            // Removing before adding keeps a single listener across repeated Initialize calls. The
            // handler reads CashPackConfiguration at click time, so it always buys the latest
            // pack.
            _cashPackBuyButton.onClick.RemoveListener(InitializeCashPackPurchase);
            _cashPackBuyButton.onClick.AddListener(InitializeCashPackPurchase);
        }

        private void InitializeCashPackPurchase()
        {
            Pools.persistent.CreateEntity().AddBuyCashPack(CashPackConfiguration.Id);
        }
    }
}
