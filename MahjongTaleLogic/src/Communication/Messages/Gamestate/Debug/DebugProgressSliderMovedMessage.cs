/*
 * Client message with a room id, a spot id and a completed-mission count, sent under the debug
 * progress_slider route.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/progress_slider/1"), ClientMessage]
    public struct DebugProgressSliderMovedMessage : IPelsaraMessage
    {
        public int RoomId { get; set; }
        public int SpotId { get; set; }
        public int CompletedMissions { get; set; }
    }
}
