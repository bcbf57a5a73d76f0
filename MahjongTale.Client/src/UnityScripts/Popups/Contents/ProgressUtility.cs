/*
 * Works out the current room and spot from the persistent pool: a CurrentRoom or CurrentSpot
 * component on the CurrentPlayer entity takes precedence, otherwise the room comes from the logic
 * library and the spot is the first one not completed. Nothing is cached, so
 * GetCurrentSpotProgress resolves the room id at least twice.
 */
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Extensions;
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace Mahjong.Client
{
  // The current player's place in the castle: the room and spot the player is at (its CurrentRoom/CurrentSpot),
  // else the ones the castle progress reaches by the logic library's rules.
  public static class ProgressUtility
  {
    public static CastleProgress GetCastleProgress()
    {
      // Needs an entity with both CurrentPlayer and PlayerProgress; with none, the lookup returns
      // null and the member access throws NullReferenceException.
      return GetCurrentPlayer(PersistentMatcher.PlayerProgress).playerProgress.castleProgress;
    }

    public static int GetCurrentRoomId()
    {
      var roomEntity = GetCurrentPlayer(PersistentMatcher.CurrentRoom);
      if (roomEntity != null)
      {
        return roomEntity.currentRoom.roomId;
      }

      var castleProgress = GetCastleProgress();
      // IndexOf gives -1 when the returned room is not in Rooms.
      return castleProgress.Rooms.IndexOf(castleProgress.GetCurrentRoomProgress(GetGlobalConfig()));
    }

    public static int GetCurrentSpotId()
    {
      var spotEntity = GetCurrentPlayer(PersistentMatcher.CurrentSpot);
      return spotEntity != null ? spotEntity.currentSpot.spotId : GetLastIncompletedSpotId();
    }

    public static SpotProgress GetCurrentSpotProgress()
    {
      return GetCastleProgress().Rooms[GetCurrentRoomId()].Spots[GetCurrentSpotId()];
    }

    public static int GetLastIncompletedSpotId()
    {
      var roomId = GetCurrentRoomId();
      var spotsCount = GetCastleProgress().Rooms[roomId].Spots.Count;
      // States Completed, Completed, then any other state give 2; three Completed spots also give
      // 2 through the fallback below; a room with no spots gives -1.
      for (var spotId = 0; spotId < spotsCount; spotId++)
      {
        if (GetSpotState(roomId, spotId) != SpotState.Completed)
        {
          return spotId;
        }
      }

      return spotsCount - 1;
    }

    public static SpotState GetSpotState(int roomId, int spotId)
    {
      var roomProgress = GetCastleProgress().Rooms[roomId];
      // Progress and config are indexed with the same room and spot ids, so both lists need the
      // same order and enough entries.
      var spotConfig = Pools.persistent.globalConfig.castleConfig.Rooms[roomId].Spots[spotId];
      return MahjongTaleLogic.Communication.Utilities.ProgressUtility.GetSpotState(
        roomProgress, roomProgress.Spots[spotId], spotConfig);
    }

    private static Entity GetCurrentPlayer(IMatcher matcher)
    {
      // GetSingleEntity throws if several entities match, so only one entity may carry
      // CurrentPlayer together with the requested component.
      return Pools.persistent.GetGroup(Matcher.AllOf(PersistentMatcher.CurrentPlayer, matcher)).GetSingleEntity();
    }

    private static MahjongTaleGlobalConfig GetGlobalConfig()
    {
      // Wraps the pool's castle config in a fresh global config with only CastleConfiguration set.
      return new MahjongTaleGlobalConfig { CastleConfiguration = Pools.persistent.globalConfig.castleConfig };
    }
  }
}
