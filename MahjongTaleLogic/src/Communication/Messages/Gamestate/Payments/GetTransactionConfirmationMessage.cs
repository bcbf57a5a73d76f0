/*
 * Client message, registered under its message id, that asks for confirmation of the transaction
 * named by TransactionId.
 */
using MahjongTaleLogic.Communication.Pelsara;
namespace MahjongTaleLogic.Communication.Messages.Gamestate.Payments
{
    [PelsaraMessage("payments/get_transaction_confirmation/1")]
    [ClientMessage]
    public struct GetTransactionConfirmationMessage : IPelsaraMessage
    {
        public string TransactionId { get; set; }
    }
}
