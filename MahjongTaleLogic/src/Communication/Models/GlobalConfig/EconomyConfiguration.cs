/*
 * Economy settings: mission reward amounts and the first mission global id that gets ad rewards,
 * plus shapes for a gacha content overview and for power-up pack contents and price.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class EconomyConfiguration
    {
        public int MissionSucceededHardCurrencyReward { get; set; }
        public int MissionSucceededAdditionalAdReward { get; set; }
        /// <summary>
        /// ProgressUtility compares a mission's GlobalId against this with &gt;=, e.g. 10 means
        /// missions with ids 10 and up.
        /// </summary>
        public int FirstMissionWithAdReward { get; set; }
    }
    public struct GachaContentOverview
    {
        public int PowerupsAmount { get; set; }
        public int HeartsAmount { get; set; }
        /// <summary>
        /// Gold is given as a range rather than a fixed amount.
        /// </summary>
        public IntegerRange GoldAmount { get; set; }
    }
    public class PowerUpsPackConfiguration
    {
        public List<PowerUpPackElement> PackContent { get; set; }
        public int PackPrice { get; set; }
    }
    public class PowerUpPackElement
    {
        public PowerUpType Type { get; set; }
        public int Amount { get; set; }
    }
}
