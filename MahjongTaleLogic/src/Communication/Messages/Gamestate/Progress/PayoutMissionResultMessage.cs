/*
 * Server message with a hard-currency reward, an additional ad reward amount and a table of
 * power-up rewards keyed by type.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Progress
{
    [PelsaraMessage("progress/mission_payout/1"), ServerMessage]
    public struct PayoutMissionResultMessage : IPelsaraMessage
    {
        public int RewardHardCurrency { get; set; }
        public int AdditionalAdReward { get; set; }
        public Dictionary<PowerUpType, int> RewardPowerUps { get; set; }
    }
}
