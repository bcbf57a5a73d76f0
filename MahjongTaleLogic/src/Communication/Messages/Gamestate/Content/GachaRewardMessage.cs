/*
 * Server message returning a gacha type, a GachaReward and a success flag under the gacha_reward
 * route.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/gacha_reward/1"), ServerMessage]
    public struct GachaRewardMessage : IPelsaraMessage
    {
        public GachaType Type { get; set; }
        public GachaReward Reward { get; set; }
        public bool IsSuccess { get; set; }
    }
}
