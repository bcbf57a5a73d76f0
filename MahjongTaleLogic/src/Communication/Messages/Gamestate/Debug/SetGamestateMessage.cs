/*
 * Console message carrying a full MahjongTaleGamestate object under the set_gamestate route.
 */
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/set_gamestate/1"), ConsoleMessage]
    public struct SetGamestateMessage : IPelsaraMessage
    {
        public MahjongTaleGamestate Gamestate { get; set; }
    }
}
