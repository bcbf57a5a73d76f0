/*
 * Static helpers that read game state and global config to answer progress questions: a spot's
 * state, whether a power-up is owned, a mission's global id, and whether ad rewards apply.
 */
using System.Linq;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages.Gamestate.Progress;
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
namespace MahjongTaleLogic.Communication.Utilities
{
    public class ProgressUtility
    {
        public static SpotState GetSpotState(RoomProgress roomProgress, SpotProgress spotProgress, SpotConfiguration spotConfig)
        {
            // Points are checked before missions, so a spot with too few room points is Locked
            // even if its missions are done. E.g. unlock at 50: room 40 gives Locked, and room 60
            // with 2 of 3 missions gives Unlocked.
            if (roomProgress.ProgressPoints < spotConfig.ProgressPointsToUnlock)
            {
                return SpotState.Locked;
            }
            else if (spotProgress.CompletedMissions < spotConfig.Missions.Count)
            {
                return SpotState.Unlocked;
            }
            else
            {
                return SpotState.Completed;
            }
        }
        public static bool DidAlreadyUnlockPowerUp(MahjongTaleGamestate gamestate, PowerUpType type)
        {
            // Any key counts, even one with a count of 0; a null PlayersPowerUps map throws here.
            return gamestate.Inventory.PlayersPowerUps.ContainsKey(type);
        }
        public static int GetMissionGlobalId(MahjongTaleGlobalConfig globalConfig, int roomId, int spotId, int missionIndex)
        {
            // Indexes straight into the config lists, so an out-of-range room, spot or mission
            // index throws.
            return globalConfig.CastleConfiguration.Rooms[roomId].Spots[spotId].Missions[missionIndex].GlobalId;
        }
        public static bool DidAlreadyUnlockAdRewards(MahjongTaleGlobalConfig globalConfig, CompleteMissionMessage message)
        {
            // The message's SpotProgress is passed as the mission index.
            return GetMissionGlobalId(globalConfig, message.RoomId, message.SpotId, message.SpotProgress) >= globalConfig.EconomyConfiguration.FirstMissionWithAdReward;
        }
    }
}
