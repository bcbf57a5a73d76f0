/*
 * Nested progress records: a castle holds rooms, a room holds progress points and spots, and a
 * spot holds its completed mission count and lists of attempt timestamps under int keys.
 */
using System.Collections.Generic;
namespace MahjongTaleLogic.Communication.Models.Gamestate
{
    public class CastleProgress
    {
        public List<RoomProgress> Rooms { get; set; }
    }
    public class RoomProgress
    {
        public int ProgressPoints { get; set; }
        public List<SpotProgress> Spots { get; set; }
    }
    public class SpotProgress
    {
        public int CompletedMissions { get; set; }
        public Dictionary<int,List<int>> AttemptsTimestamps { get; set; }
    }
}
