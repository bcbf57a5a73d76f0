/*
 * Request and response console messages for payment configuration: the request carries an
 * affiliate id, and the response returns cash packs as CerebroPaymentsItemConfiguration views,
 * which wrap shop cash pack settings.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Models.Pelsara;
using MahjongTaleLogic.Communication.Pelsara;
namespace MahjongTaleLogic.Communication.Messages.Gamestate.Payments
{
    [PelsaraMessage("payments/get_config")]
    [ConsoleMessage]
    public struct PaymentsGetConfigRequestMessage : IPelsaraMessage
    {
        public int AffiliateId { get; set; }
    }
    [PelsaraMessage("payments/get_config_response")]
    [ConsoleMessage]
    public struct PaymentsGetConfigResponseMessage : IPelsaraMessage
    {
        public List<CerebroPaymentsItemConfiguration> CashPacks { get; set; }
    }
}
