/*
 * Shows on its own GameObject the total number of chests waiting to be claimed across all chest
 * types, and hides the object when the total is zero. It recounts each time an entity is added to
 * the GachasToClaim group.
 */
using System.Linq;
using Mahjong.Client;
using UnityEngine;
using UnityEngine.UI;

namespace MahjongTaleClient.UnityScripts.Popups.Contents.Shop
{
    public class PendingChestsCounterBehaviour : MonoBehaviour
    {
        void Start()
        {        
            Pools.persistent.GetGroup(PersistentMatcher.GachasToClaim).OnEntityAdded += OnGachasToClaimChanged;

            UpdateCounter();
        }

        private void UpdateCounter()
        {
            var gachasToClaim = Pools.persistent.GetGroup(PersistentMatcher.GachasToClaim).GetSingleEntity();
            // Sums every type's count, so counts of 2 and 1 show "3"; GetSingleEntity must return
            // an entity at this point.
            var value = gachasToClaim.gachasToClaim.gachasToClaimCounts.Sum(e => e.Value);
        
            if (value == 0)
            {
                // Deactivating the object does not detach the handler, so a later update can show
                // it again.
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                gameObject.GetComponentInChildren<Text>().text = value.ToString();
            }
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
