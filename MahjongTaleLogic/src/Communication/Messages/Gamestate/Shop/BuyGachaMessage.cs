/*
 * Client message naming the gacha type to buy; the type is its only field.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/buy_gacha/1"), ClientMessage]
    public struct BuyGachaMessage : IPelsaraMessage
    {
        public GachaType Type { get; set; }
    }
}
