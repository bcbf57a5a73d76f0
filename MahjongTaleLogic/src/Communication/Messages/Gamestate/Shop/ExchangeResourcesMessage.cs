/*
 * Client message naming the resource pack id to exchange for.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/buy_resources_request/1"), ClientMessage]
    public struct ExchangeResourcesMessage : IPelsaraMessage
    {
        public int PackId { get; set; }
    }
}
