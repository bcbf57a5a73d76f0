/*
 * Client message carrying one integer amount of energy to consume.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Player
{
    [PelsaraMessage("player/consume_energy/1"), ClientMessage]
    public struct ConsumeEnergyMessage : IPelsaraMessage
    {
        public int Amount { get; set; }
    }
}
