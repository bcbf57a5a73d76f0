/*
 * Client message that locates a completed mission by room, spot and spot progress, plus a
 * test-flight flag.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Progress
{
    [PelsaraMessage("progress/mission_completed/1"), ClientMessage]
    public struct CompleteMissionMessage : IPelsaraMessage
    {
        public int RoomId { get; set; }
        public int SpotId { get; set; }
        public int SpotProgress { get; set; }
        public bool IsTestFlight { get; set; }
    }
}
