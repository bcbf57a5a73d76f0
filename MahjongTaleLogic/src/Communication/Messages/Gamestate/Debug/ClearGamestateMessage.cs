/*
 * Console message carrying a single flag, DoNotInitializeNewGamestate, under the clear_gamestate
 * route.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/clear_gamestate/1"), ConsoleMessage]
    public struct ClearGamestateMessage : IPelsaraMessage
    {
        public bool DoNotInitializeNewGamestate { get; set; }
    }
}
