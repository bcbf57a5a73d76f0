/*
 * Extra steps, seconds and power-ups attached to a tile.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace MahjongTaleLogic.Communication.Models.Board
{
    public class TileModifiers
    {
        public int BonusSteps { get; set; }
        public int BonusSeconds { get; set; }        
        public List<Enumerations.PowerUpType> BonusPowerUps { get; set; }
        public List<Enumerations.PowerUpType> TriggeredPowerUps { get; set; }
        /// <summary>
        /// Json.NET calls ShouldSerialize methods by name; a null or empty list returns false, so
        /// that property is left out of the JSON.
        /// </summary>
        public bool ShouldSerializeBonusPowerUps()
        {
            return BonusPowerUps?.Count > 0;
        }
        public bool ShouldSerializeTriggeredPowerUps()
        {
            return TriggeredPowerUps?.Count > 0;
        }
    }
}
