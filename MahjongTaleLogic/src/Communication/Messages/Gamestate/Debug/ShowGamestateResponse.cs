/*
 * Console message carrying a full gamestate object, the same payload shape as the set_gamestate
 * message.
 */
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/show_gamestate_response/1"), ConsoleMessage]
    public struct ShowGamestateResponse : IPelsaraMessage
    {
        public MahjongTaleGamestate Gamestate { get; set; }
    }
}
