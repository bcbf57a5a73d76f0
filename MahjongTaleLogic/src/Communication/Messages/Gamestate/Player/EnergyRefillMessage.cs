/*
 * Server message carrying only a success flag for an energy refill.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Player
{
    [PelsaraMessage("player/energy_refill/1"), ServerMessage]
    public struct EnergyRefillMessage : IPelsaraMessage
    {
        public bool IsSuccess { get; set; }
    }
}
