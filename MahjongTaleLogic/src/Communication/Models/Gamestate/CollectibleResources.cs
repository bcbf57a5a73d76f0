/*
 * Pending rewards: when the next daily bonus is due and what it contains, plus gachas waiting to
 * be claimed. Both reference members start as new empty objects.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
namespace MahjongTaleLogic.Communication.Models.Gamestate
{
    public class CollectibleResources
    {
        public long NextDailyBonusTime { get; set; }
        public PlayersResources NextDailyBonusContent { get; set; } = new PlayersResources();
        public Dictionary<GachaType, uint> GachasToClaim { get; set; } = new Dictionary<GachaType, uint>();
    }
}
