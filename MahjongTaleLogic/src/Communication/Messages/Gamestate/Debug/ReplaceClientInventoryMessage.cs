/*
 * Client message with hard currency, energy and power-up counts. Unlike the add and set debug
 * messages, its ints are not nullable, so every field always has a value.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/replace_inventory/1"), ClientMessage]
    public struct ReplaceClientInventoryMessage : IPelsaraMessage
    {
        public int HardCurrency { get; set; }
        public int EnergyPoints { get; set; }
        public Dictionary<PowerUpType, int> PowerUps { get; set; }
    }
}
