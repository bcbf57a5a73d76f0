/*
 * Has the same nullable hard currency, soft currency and energy fields as the add message, bound
 * to the set_inventory route instead.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/set_inventory/1"), ConsoleMessage]
    public struct SetInventoryMessage : IPelsaraMessage
    {
        public int? HardCurrency { get; set; }
        public int? SoftCurrency { get; set; }
        public int? EnergyPoints { get; set; }
    }
}
