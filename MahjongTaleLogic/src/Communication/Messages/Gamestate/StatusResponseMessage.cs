/*
 * Console message that returns a generic status as a single string under a versioned id.
 */
using MahjongTaleLogic.Communication.Pelsara;
namespace MahjongTaleLogic.Communication.Messages.Gamestate
{
    [PelsaraMessage("generic/status_response/1")]
    [ConsoleMessage]
    public struct StatusResponseMessage : IPelsaraMessage
    {
        public string Status { get; set; }
    }
}
