/*
 * Extension helpers that read a player's castle progress against the global castle configuration.
 * Progress rooms and spots are matched to config entries by list position, so both lists must stay
 * aligned index for index. The current room is found first, then the current spot inside it, then
 * that spot's mission id, each step reusing the previous one.
 */
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using System.Linq;

namespace MahjongTaleLogic.Communication.Extensions
{
    public static class CastleProgressExtensions
    {
        /// <summary>
        /// roomId is used as a list index, so an out-of-range value throws.
        /// </summary>
        public static RoomProgress GetRoomProgress(this CastleProgress castleProgress, int roomId)
        {
            return castleProgress.Rooms[roomId];
        }

        /// <summary>
        /// Only the first room's progress points are checked.
        /// </summary>
        public static bool IsIntroLevelDone(this CastleProgress castleProgress)
        {
            if (castleProgress.GetRoomProgress(0).ProgressPoints > 0)
                return true;

            return false;
        }

        public static RoomProgress GetCurrentRoomProgress(this CastleProgress castleProgress, MahjongTaleGlobalConfig globalConfig)
        {
            // A room is current when its points are below its threshold; if every room has reached
            // its threshold, the last room is returned.
            return
                castleProgress.Rooms.FirstOrDefault(r => r.ProgressPoints < globalConfig.CastleConfiguration.Rooms[castleProgress.Rooms.IndexOf(r)].ProgressPointsToNextRoom) ??
                castleProgress.Rooms.Last();
        }

        public static SpotProgress GetCurrentSpotProgress(this CastleProgress castleProgress, MahjongTaleGlobalConfig globalConfig)
        {
            var room = castleProgress.GetCurrentRoomProgress(globalConfig);
            var currentRoomConfig = globalConfig.CastleConfiguration.Rooms[castleProgress.Rooms.IndexOf(room)];
            // Spots compare completed missions to the configured mission count; with all spots
            // done, the last spot is returned.
            return room.Spots.FirstOrDefault(
                    s => s.CompletedMissions < currentRoomConfig.Spots[room.Spots.IndexOf(s)].Missions.Count) ??
                   room.Spots.Last();
        }

        public static int GetCurrentMissionId(this CastleProgress castleProgress, MahjongTaleGlobalConfig globalConfig)
        {
            var room = castleProgress.GetCurrentRoomProgress(globalConfig);
            var spot = castleProgress.GetCurrentSpotProgress(globalConfig);

            var currentRoomConfig = globalConfig.CastleConfiguration.Rooms[castleProgress.Rooms.IndexOf(room)];
            var currentSpotConfig = currentRoomConfig.Spots[room.Spots.IndexOf(spot)];

            // Clamping keeps the index valid once a spot is done: with 3 missions and 3 completed,
            // index 2 is used.
            int missionIndex = System.Math.Min(spot.CompletedMissions, currentSpotConfig.Missions.Count - 1);
            return currentSpotConfig.Missions[missionIndex].GlobalId;
        }
    }
}
