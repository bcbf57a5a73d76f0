/*
 * On start, counts the missions left in the current room: the unfinished missions in the last
 * incomplete spot plus every mission in later spots. The result is shown as a number; when it is
 * not positive, the counter is blanked and the label shows the "new levels coming soon" text.
 */
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using UnityEngine;
using UnityEngine.UI;

namespace UnityScripts.Popups.Contents.Shop
{
  public class VictoriesLeftCounterBehaviour : MonoBehaviour
  {
    [SerializeField]
    private Text victoriesLeftCounter;

    [SerializeField]
    private Text victoriesToUnlockLabel;
    
    private const string NEW_LEVELS_COMING_SOON = "IDS_NEW_LEVELS_COMING_SOON";

    private void Start()
    {
      var roomConfig = Pools.persistent.globalConfig.castleConfig.Rooms[ProgressUtility.GetCurrentRoomId()];
      var roomProgress = ProgressUtility.GetCastleProgress().Rooms[ProgressUtility.GetCurrentRoomId()];
      var currentSpotId = ProgressUtility.GetLastIncompletedSpotId();

      // If the current spot has 5 missions with 3 done, this gives 2; two later spots of 4
      // missions each then raise the total to 10.
      var victoriesLeft = roomConfig.Spots[currentSpotId].Missions.Count - roomProgress.Spots[currentSpotId].CompletedMissions;

      for (var i = currentSpotId + 1; i < roomConfig.Spots.Count; i++)
      {
        victoriesLeft += roomConfig.Spots[i].Missions.Count;
      }

      if (victoriesLeft > 0)
      {
        victoriesLeftCounter.text = victoriesLeft.ToString();
      }
      else
      {
        victoriesLeftCounter.text = string.Empty;
        victoriesToUnlockLabel.text = Pools.persistent.translatedTexts.texts[NEW_LEVELS_COMING_SOON];
      }
    }
  }
}
