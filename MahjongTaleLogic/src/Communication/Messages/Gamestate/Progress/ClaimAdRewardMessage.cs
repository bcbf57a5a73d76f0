/*
 * Client message naming the ad placement and the reward type claimed, sent under the ad_watched
 * route.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Progress
{
    [PelsaraMessage("ads/ad_watched/1"), ClientMessage]
    public struct ClaimAdRewardMessage : IPelsaraMessage
    {
        public AdPlacement Placement { get; set; }
        public AdRewardType RewardType { get; set; }
    }
}
