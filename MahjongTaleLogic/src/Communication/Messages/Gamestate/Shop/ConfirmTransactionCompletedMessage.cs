/*
 * Server message carrying a transaction id string under the confirm_transaction_completed route.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/confirm_transaction_completed/1"), ServerMessage]
    public struct ConfirmTransactionCompletedMessage : IPelsaraMessage
    {
        public string TransactionId { get; set; }
    }
}
