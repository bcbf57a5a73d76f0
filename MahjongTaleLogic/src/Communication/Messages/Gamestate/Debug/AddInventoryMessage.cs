/*
 * Console message with nullable amounts for hard currency, soft currency and energy, so any of the
 * three can be left unset.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/add_inventory/1"), ConsoleMessage]
    public struct AddInventoryMessage : IPelsaraMessage
    {
        public int? HardCurrency { get; set; }
        public int? SoftCurrency { get; set; }
        public int? EnergyPoints { get; set; }
    }
}
