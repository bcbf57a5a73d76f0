/*
 * Client message with the same room, spot and spot-progress triple as mission completion, plus a
 * list of integer timestamps.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Progress
{
    [PelsaraMessage("progress/mission_timestamps_update/1"), ClientMessage]
    public struct UpdateLevelAttemptsTimestampsMessage : IPelsaraMessage
    {
        public int RoomId { get; set; }
        public int SpotId { get; set; }
        public int SpotProgress { get; set; }
        public List<int> Timestamps { get; set; }
    }
}
