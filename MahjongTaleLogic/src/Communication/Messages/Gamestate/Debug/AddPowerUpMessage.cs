/*
 * Console message naming a power-up type and an integer amount under the add_power_up route.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/add_power_up/1"), ConsoleMessage]
    public struct AddPowerUpMessage : IPelsaraMessage
    {
        public PowerUpType Type { get; set; }
        public int Amount { get; set; }
    }
}
