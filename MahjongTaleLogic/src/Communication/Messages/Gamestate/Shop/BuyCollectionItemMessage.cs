/*
 * Client message asking to buy one collection item, identified by its gacha item type and id.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/buy_collection_request/1"), ClientMessage]
    public struct BuyCollectionItemMessage : IPelsaraMessage
    {
        public GachaItemType Type { get; set; }
        public int Id { get; set; }
    }
}
