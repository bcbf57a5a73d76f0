/*
 * Promotion state: whether the first-time offer was applied, and an int-to-int map of cash pack
 * bonus values.
 */
using System.Collections.Generic;
namespace MahjongTaleLogic.Communication.Models.Gamestate
{
    public class AvailablePromotions
    {
        public bool AppliedFirstTimeOffer { get; set; }
        public Dictionary<int,int> CashPacksBonusValues { get; set; }
    }
}
