/*
 * Small gacha data shapes: a gacha type with an amount to claim, a list of item ids for one item
 * type, and a reward made of power-up counts, coins and energy points.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
namespace MahjongTaleLogic.Communication.Models
{
    public struct GachaToClaim
    {
        public GachaType Type { get; set; }
        public uint Amount { get; set; }
    }
    public struct GachaCollection
    {
        public GachaItemType Type { get; set; }
        public List<int> ItemsIds { get; set; }
    }
    public class GachaReward
    {
        public Dictionary<PowerUpType, int> PowerUps { get; set; }
        public int Coins;
        public int EnergyPoints { get; set; }
    }
}
