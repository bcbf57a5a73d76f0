/*
 * Server message carrying a dictionary that maps each listed power-up type to an integer price.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps
{
    [PelsaraMessage("powerups/update_power_ups_prices/1"), ServerMessage]
    public struct UpdatePowerUpsPricesMessage : IPelsaraMessage
    {
        public Dictionary<PowerUpType, int> Prices { get; set; }
    }
}
