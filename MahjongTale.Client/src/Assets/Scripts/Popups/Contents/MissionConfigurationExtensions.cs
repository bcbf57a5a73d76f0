using System;
using System.Linq;
using Mahjong.Client;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace MahjongTaleClient.Extensions
{
    public static class MissionConfigurationExtensions
    {
        // The mission the player is at: in the current room and spot, the one after the completed ones (the last
        // one when all are completed).
        public static MissionConfiguration GetCurrentMissionConfig(this CastleConfiguration castleConfig)
        {
            var missions = castleConfig.Rooms[ProgressUtility.GetCurrentRoomId()].Spots[ProgressUtility.GetCurrentSpotId()].Missions;
            // E.g. 5 missions with 5 completed gives index 4. An empty list gives -1, and indexing
            // fails.
            var missionIndex = Math.Min(ProgressUtility.GetCurrentSpotProgress().CompletedMissions, missions.Count - 1);
            return missions[missionIndex];
        }

        /// <summary>
        /// Timed when any goal is single- or multiplayer limited time.
        /// </summary>
        public static bool IsTimed(this MissionConfiguration missionConfig)
        {
            return missionConfig.Strategies.Any(s => s.Type == GameModeStrategyType.LimitedTimeSingleplayer
                                                     || s.Type == GameModeStrategyType.LimitedTimeMultiplayer);
        }
    }
}
