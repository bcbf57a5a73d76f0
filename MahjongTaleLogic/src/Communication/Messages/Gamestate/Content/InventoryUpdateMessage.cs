/*
 * Server message with a snapshot of inventory: energy, soft currency and hard currency each with a
 * limit, refill timers, power-up counts and power-up pack counts.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("player/inventory_update/1"), ServerMessage]
    public struct InventoryUpdateMessage : IPelsaraMessage
    {
        /// <summary>
        /// Currency and energy values are nullable, so each can be left unset on its own. The two
        /// refill timers are plain ints and read zero when not set.
        /// </summary>
        public int? EnergyPoints { get; set; }
        public int? EnergyPointsLimit { get; set; }
        public int SecondsToRefillNextEnergyPoint { get; set; }
        public int SecondsToRefillEnergyPoint { get; set; }
        public int? SoftCurrency { get; set; }
        public int? SoftCurrencyLimit { get; set; }
        public Dictionary<PowerUpType, int> PlayersPowerUps { get; set; }
        public int? HardCurrency { get; set; }
        public int? HardCurrencyLimit { get; set; }
        public Dictionary<PowerUpsPackType, int> PowerUpPacks { get; set; }
    }
}
