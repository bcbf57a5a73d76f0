/*
 * Server message answering a gacha purchase with a success flag and the gacha type.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/gacha_receipt/1"), ServerMessage]
    public struct CompleteGachaPurchaseMessage : IPelsaraMessage
    {
        public bool IsSuccess { get; set; }
        public GachaType Type { get; set; }
    }
}
