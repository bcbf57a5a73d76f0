/*
 * Server message with the same item type and id fields as the buy request, plus a success flag and
 * a flag on whether resources are consumed.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/unlock_collection_response/1"), ServerMessage]
    public struct ConfirmCollectionItemUnlockedMessage : IPelsaraMessage
    {
        public bool IsSuccess { get; set; }
        public GachaItemType Type { get; set; }
        public int Id { get; set; }
        public bool ShouldConsumeResources { get; set; }
    }
}
