/*
 * Client message naming the gacha type to claim; the type is its only field.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/claim_gacha/1"), ClientMessage]
    public struct ClaimGachaMessage : IPelsaraMessage
    {
        public GachaType Type { get; set; }
    }
}
