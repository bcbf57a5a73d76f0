/*
 * Console message carrying one mission global id under the set_progress route.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/set_progress/1"), ConsoleMessage]
    public struct SetProgressMessage : IPelsaraMessage
    {
        public int MissionGlobalId { get; set; }
    }
}
