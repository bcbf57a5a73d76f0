/*
 * Shows the summed claim counts for all chest types on its GameObject and hides the object when
 * the sum is zero. The same sum is exposed as a static method for other code. It subscribes in
 * Awake and recounts whenever an entity joins the GachasToClaim group.
 */
using Mahjong.Client;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UnityScripts.Popups.Contents.Shop
{   
    public class PendingItemsInShopCounterBehaviour : MonoBehaviour
    {
        private void Awake()
        {
            Pools.persistent.GetGroup(PersistentMatcher.GachasToClaim).OnEntityAdded += OnGachasToClaimChanged;
            UpdateCounter();
        }

        private void UpdateCounter()
        {
            var numberOfPendingItemsInShop = CountPendingItemsInShop();

            if (numberOfPendingItemsInShop == 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                gameObject.GetComponentInChildren<Text>().text = numberOfPendingItemsInShop.ToString();
            }
        }

        /// <summary>
        /// Adds up the per-type counts on the single GachasToClaim entity; an empty map gives 0.
        /// </summary>
        public static int CountPendingItemsInShop()
        {
            var gachasToClaim = Pools.persistent.GetGroup(PersistentMatcher.GachasToClaim).GetSingleEntity();
            return gachasToClaim.gachasToClaim.gachasToClaimCounts.Sum(e => e.Value);
        }

        private void OnGachasToClaimChanged(Entitas.Group group, Entitas.Entity entity, int index, Entitas.IComponent component)
        {
            UpdateCounter();
        }

        private void OnDestroy()
        {
            Pools.persistent.GetGroup(PersistentMatcher.GachasToClaim).OnEntityAdded -= OnGachasToClaimChanged;
        }
    }
}
