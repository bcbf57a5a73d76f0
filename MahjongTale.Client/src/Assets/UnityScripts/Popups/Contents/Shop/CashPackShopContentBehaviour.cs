/*
 * Hard-currency shop tab with two views, all offers and popular offers, which flip with a rotation
 * animation. Start finds the HardCurrency ShopTabBehaviour and marks its analytics suffix as
 * popular. It then fills both lists from the five cash packs with the smallest Quantity and, in
 * play mode, subscribes to shop configuration messages. Each message refreshes the lists after 0.1
 * s. Vertical layout groups are disabled and re-enabled 0.1 s later whenever their children
 * change. Tweens targeted at this component are killed on destroy.
 */
using System.Linq;
using DG.Tweening;
using Entitas;
using JetBrains.Annotations;
using MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow;
using UnityEngine;
using UnityEngine.UI;

namespace MahjongTaleClient.UnityScripts.Popups.Contents.Shop
{
    public class CashPackShopContentBehaviour : MonoBehaviour
    {
        /// <summary>
        /// The refresh loop indexes the packs and both child arrays up to this count, so each needs
        /// at least five entries.
        /// </summary>
        private const int CASH_PACKS_COUNT = 5;
        private const string POPULAR_OFFERS_SUFFIX = "_popular";
        private const string ALL_OFFERS_SUFFIX = "_all";

        [SerializeField] private GameObject _allItemsContainer;
        [SerializeField] private GameObject _selectedOffersContainer;

        private bool _isAnimating;

        private ShopTabBehaviour _hcTabBehaviour;

        private void Start()
        {
            _hcTabBehaviour = FindObjectsOfType<ShopTabBehaviour>().First(b => b.TabType == ShopTab.HardCurrency);
            _hcTabBehaviour.TabNameAnalyticsSuffix = POPULAR_OFFERS_SUFFIX;

            RefreshCashPackControls();
            // The subscription is made only while playing, and OnDestroy applies the same guard
            // when removing it.
            if(UnityEngine.Application.isPlaying) 
            {
                Pools.persistent.GetGroup(PersistentMatcher.ShopConfigurationMessage).OnEntityAdded += CashPackConfigurationUpdated;
            }
        }

        private void RefreshCashPackControls()
        {
            // Ordered by Quantity rather than price, keeping the five smallest packs.
            var cashPacks = Pools.persistent
                .GetGroup(PersistentMatcher.CashPacks).GetSingleEntity().cashPacks.packs.Values
                .OrderBy(p => p.Quantity)
                .Take(CASH_PACKS_COUNT).ToArray();
            // includeInactive is true so that hidden popular items are still found and kept in the
            // same positions as the packs.
            var allItemsBehaviours = _allItemsContainer.GetComponentsInChildren<CashPackShopItemBehaviour>(true);
            var popularItemsBehaviours = _selectedOffersContainer.GetComponentsInChildren<CashPackShopItemBehaviour>(true);
            var anyActivityChanged = false;
            for (var i = 0; i < CASH_PACKS_COUNT; i++)
            {
                allItemsBehaviours[i].Initialize(cashPacks[i]);
                popularItemsBehaviours[i].gameObject.SetActive(cashPacks[i].IsOneOfPopularOffers);
                if (cashPacks[i].IsOneOfPopularOffers)
                {
                    // A null configuration means the item was never initialized. Either case
                    // counts as the item becoming visible, which needs a relayout.
                    if (popularItemsBehaviours[i].CashPackConfiguration == null || !popularItemsBehaviours[i].CashPackConfiguration.IsOneOfPopularOffers)
                    {
                        anyActivityChanged = true;
                    }
                    popularItemsBehaviours[i].Initialize(cashPacks[i]);
                }
                else
                {
                    // A previously popular item is being hidden. It is not re-initialized, so it
                    // keeps its previous configuration.
                    if (popularItemsBehaviours[i].CashPackConfiguration != null && popularItemsBehaviours[i].CashPackConfiguration.IsOneOfPopularOffers)
                    {
                        anyActivityChanged = true;
                    }
                    popularItemsBehaviours[i].gameObject.SetActive(false);
                }
            }

            if (anyActivityChanged)
            {
                var layoutGroup = _selectedOffersContainer.GetComponentInChildren<VerticalLayoutGroup>();
                // Turning the layout group off and back on after a delay makes it rebuild once the
                // activated and deactivated children have settled.
                layoutGroup.enabled = false;
                DOVirtual.DelayedCall(0.1f, () =>
                {
                    layoutGroup.enabled = true;
                });
            }
        }

        private void CashPackConfigurationUpdated(Group group, Entity entity, int index, IComponent component)
        {
            // SetTarget(this) lets DOTween.Kill(this) in OnDestroy cancel a refresh still pending
            // when the object goes away.
            DOVirtual.DelayedCall(0.1f, RefreshCashPackControls).SetTarget(this);
        }

        private void OnDestroy()
        {
            if(UnityEngine.Application.isPlaying) 
            {
                Pools.persistent.GetGroup(PersistentMatcher.ShopConfigurationMessage).OnEntityAdded -= CashPackConfigurationUpdated;
            }
            DOTween.Kill(this);
        }

        [UsedImplicitly]
        public void ShowAllOffers()
        {
            // Ignores clicks while a flip is running, so two rotations never overlap.
            if (_isAnimating) return;

            // The suffix is set before the flip because the analytics event is sent when the
            // animation ends.
            _hcTabBehaviour.TabNameAnalyticsSuffix = ALL_OFFERS_SUFFIX;
            ToggleVisibility(_selectedOffersContainer, _allItemsContainer);
        }

        [UsedImplicitly]
        public void ShowPopularOffers()
        {
            if (_isAnimating) return;

            _hcTabBehaviour.TabNameAnalyticsSuffix = POPULAR_OFFERS_SUFFIX;
            ToggleVisibility(_allItemsContainer, _selectedOffersContainer);
        }

        /// <summary>
        /// Starts the target turned -90° around Y and active. After 0.1 s the layout is re-enabled
        /// and "from" turns to 90° over 0.3 s, then "to" turns to 0° over 0.3 s. After that "from"
        /// is hidden, the guard is cleared and the tab's analytics event is sent.
        /// </summary>
        private void ToggleVisibility(GameObject from, GameObject to)
        {
            _isAnimating = true;
            to.transform.localRotation = Quaternion.AngleAxis(-90, Vector3.up);
            to.SetActive(true);
            var layoutGroup = to.GetComponentInChildren<VerticalLayoutGroup>();
            layoutGroup.enabled = false;
            DOVirtual.DelayedCall(0.1f, () =>
            {
                layoutGroup.enabled = true;
                DOTween.Sequence()
                    .Append(from.transform.DOLocalRotate(new Vector3(0, 90), 0.3f))
                    .Append(to.transform.DOLocalRotate(new Vector3(0, 0), 0.3f))
                    .AppendCallback(() => { from.SetActive(false); })
                    .AppendCallback(() => { _isAnimating = false; })
                    .AppendCallback(_hcTabBehaviour.SendAnalyticalEvent)
                    .Play();
            });
        }
    }
}
