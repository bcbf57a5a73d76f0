/*
 * Console message carrying one payment line: an item and its quantity, plus the payment and
 * transaction ids it belongs to; MessageCatalog finds it by its PelsaraMessage id.
 */
using MahjongTaleLogic.Communication.Models.Pelsara;
using MahjongTaleLogic.Communication.Pelsara;
namespace MahjongTaleLogic.Communication.Messages.Gamestate.Payments
{
    [PelsaraMessage("payments/add_item")]
    [ConsoleMessage]
    public struct PaymentsAddItemMessage : IPelsaraMessage
    {
        public string Id { get; set; }
        public string Item { get; set; }
        public int Quantity { get; set; }
        public long PaymentId { get; set; }
        public string TransactionId { get; set; }
    }
}
