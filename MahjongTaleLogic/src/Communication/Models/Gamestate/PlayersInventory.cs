/*
 * Player holdings: unlocked item ids per collection type, power-up and power-up pack counts, the
 * three currencies and the next energy refill time. Only UnlockedCollections and PlayersResources
 * start non-null; both power-up maps start null.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
namespace MahjongTaleLogic.Communication.Models.Gamestate
{
    public class PlayersInventory
    {
        public Dictionary<GachaItemType, List<int>> UnlockedCollections { get; set; } = new Dictionary<GachaItemType, List<int>>();
        public Dictionary<PowerUpType, int> PlayersPowerUps { get; set; }
        public Dictionary<PowerUpsPackType, int> PlayerPowerUpsPacks { get; set; }
        public PlayersResources PlayersResources { get; set; } = new PlayersResources();
        public long NextEnergyRefillTimestamp { get; set; }
    }
    public class PlayersResources
    {
        public int EnergyPoints { get; set; }
        public int HardCurrency { get; set; }
        public int SoftCurrency { get; set; }
    }
}
