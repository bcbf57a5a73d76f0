/*
 * Checks castle progress helpers against a small fixed configuration: which room, spot and mission
 * are current, spot states, mission ids by position, ad reward and power-up unlocks, plus the
 * fresh and finished edge cases. Config describes the castle, and Castle builds a CastleProgress
 * whose completed-mission counts are spread over the four spots in order, so each case is a row of
 * numbers checked against that layout.
 */
using System.Collections.Generic;
using System.Linq;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Extensions;
using MahjongTaleLogic.Communication.Messages.Gamestate.Progress;
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleLogic.Communication.Utilities;
using Xunit;

namespace MahjongTale.Tests.Logic
{
    public class ProgressTests
    {
        // Room 0 (next room at 10 points): spots with missions {1, 2} and {3} (unlocked at 5 points);
        // room 1 (next at 20): spots with missions {4, 5, 6} and {7} (unlocked at 8).
        private static readonly MahjongTaleGlobalConfig Config = new MahjongTaleGlobalConfig
        {
            CastleConfiguration = new CastleConfiguration
            {
                Rooms = new List<RoomConfiguration> { Room(10, Spot(0, 1, 2), Spot(5, 3)), Room(20, Spot(0, 4, 5, 6), Spot(8, 7)) }
            },
            EconomyConfiguration = new EconomyConfiguration { FirstMissionWithAdReward = 5 }
        };

        /// <summary>
        /// Builds a room that the player leaves after pointsToNextRoom progress points.
        /// </summary>
        private static RoomConfiguration Room(int pointsToNextRoom, params SpotConfiguration[] spots) =>
            new RoomConfiguration { ProgressPointsToNextRoom = pointsToNextRoom, Spots = spots.ToList() };

        /// <summary>
        /// Builds a spot that unlocks at pointsToUnlock room points and holds missions with the
        /// given global ids, in order.
        /// </summary>
        private static SpotConfiguration Spot(int pointsToUnlock, params int[] missionIds) =>
            new SpotConfiguration { ProgressPointsToUnlock = pointsToUnlock, Missions = missionIds.Select(id => new MissionConfiguration { GlobalId = id }).ToList() };

        // completed: missions done in room 0 spot 0, room 0 spot 1, room 1 spot 0, room 1 spot 1
        private static CastleProgress Castle(int room0Points, int room1Points, params int[] completed) => new CastleProgress
        {
            Rooms = new List<RoomProgress>
            {
                new RoomProgress { ProgressPoints = room0Points, Spots = completed.Take(2).Select(c => new SpotProgress { CompletedMissions = c }).ToList() },
                new RoomProgress { ProgressPoints = room1Points, Spots = completed.Skip(2).Select(c => new SpotProgress { CompletedMissions = c }).ToList() }
            }
        };

        [Fact]
        public void FollowsTheCastleProgress()
        {
            // Room 0 has reached its 10 points and both its spots are done (2 of 2, 1 of 1); room
            // 1 has 3 points, its first spot has 1 of 3 missions done and its second none.
            var castle = Castle(10, 3, 2, 1, 1, 0);
            var room = castle.Rooms[1];
            var spots = Config.CastleConfiguration.Rooms[1].Spots;
            Assert.True(castle.IsIntroLevelDone());
            // Room 0 is at its next-room threshold, so room 1 is current, and its first spot is
            // the one not yet done.
            Assert.Same(room, castle.GetCurrentRoomProgress(Config));
            Assert.Same(room.Spots[0], castle.GetCurrentSpotProgress(Config));
            // One mission done in the spot with missions {4, 5, 6}, so the current one is at index
            // 1: mission 5.
            Assert.Equal(5, castle.GetCurrentMissionId(Config));

            Assert.Equal(SpotState.Completed, ProgressUtility.GetSpotState(castle.Rooms[0], castle.Rooms[0].Spots[0], Config.CastleConfiguration.Rooms[0].Spots[0]));
            // Room 1's first spot unlocks at 0 points and has 1 of 3 missions done, so it is
            // unlocked but not completed; its second spot needs 8 points and the room has 3, so it
            // is locked.
            Assert.Equal(SpotState.Unlocked, ProgressUtility.GetSpotState(room, room.Spots[0], spots[0]));
            Assert.Equal(SpotState.Locked, ProgressUtility.GetSpotState(room, room.Spots[1], spots[1]));
            // Room 1, spot 0, mission index 2 selects the third of {4, 5, 6}: mission 6.
            Assert.Equal(6, ProgressUtility.GetMissionGlobalId(Config, 1, 0, 2));
            // Room 1, spot 0, progress 1 points at mission 5, equal to FirstMissionWithAdReward,
            // and counts as unlocked; room 0, spot 1, progress 0 points at mission 3 and does not.
            Assert.True(ProgressUtility.DidAlreadyUnlockAdRewards(Config, new CompleteMissionMessage { RoomId = 1, SpotId = 0, SpotProgress = 1 }));
            Assert.False(ProgressUtility.DidAlreadyUnlockAdRewards(Config, new CompleteMissionMessage { RoomId = 0, SpotId = 1, SpotProgress = 0 }));

            var gamestate = new MahjongTaleGamestate();
            gamestate.Inventory.PlayersPowerUps = new Dictionary<PowerUpType, int> { { PowerUpType.Fire, 0 } };
            // A power-up counts as unlocked when its key is in the inventory, even with a count of
            // 0; Bomb has no entry.
            Assert.True(ProgressUtility.DidAlreadyUnlockPowerUp(gamestate, PowerUpType.Fire));
            Assert.False(ProgressUtility.DidAlreadyUnlockPowerUp(gamestate, PowerUpType.Bomb));
        }

        [Fact]
        public void HandlesAFreshAndAFinishedCastle()
        {
            var fresh = Castle(0, 0, 0, 0, 0, 0);
            // No points and no missions anywhere, so the intro level is not done and the first
            // mission of the first spot, id 1, is current.
            Assert.False(fresh.IsIntroLevelDone());
            Assert.Same(fresh.Rooms[0].Spots[0], fresh.GetCurrentSpotProgress(Config));
            Assert.Equal(1, fresh.GetCurrentMissionId(Config));

            // All done: the last room and spot stay current, the mission index stops at the last one.
            var finished = Castle(10, 20, 2, 1, 3, 1);
            Assert.Same(finished.Rooms[1], finished.GetCurrentRoomProgress(Config));
            Assert.Same(finished.Rooms[1].Spots[1], finished.GetCurrentSpotProgress(Config));
            Assert.Equal(7, finished.GetCurrentMissionId(Config));

            var atThreshold = Castle(10, 8, 2, 1, 0, 0);
            // Room 1 has exactly the 8 points its second spot needs, so reaching the threshold
            // unlocks the spot.
            Assert.Equal(SpotState.Unlocked, ProgressUtility.GetSpotState(atThreshold.Rooms[1], atThreshold.Rooms[1].Spots[1], Config.CastleConfiguration.Rooms[1].Spots[1]));
        }
    }
}
