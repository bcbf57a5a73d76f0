/*
 * Server message answering a resource exchange with a success flag and the pack id.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/buy_resources_response/1"), ServerMessage]
    public struct ConfirmResourceExchangeMessage : IPelsaraMessage
    {
        public bool IsSuccess { get; set; }
        public int PackId { get; set; }
    }
}
