/*
 * Fills the to-do list popup with one button per spot of the current room and scrolls to the first
 * unlocked spot. Initialize reads the current room id, looks up the room config with the index
 * clamped to the last room, and creates the buttons. It skips spot 0 of room 0 and remembers the
 * first spot in the Unlocked state. The scroll waits one frame, then finds the button by SpotId
 * and scrolls to its vertical offset minus the layout's top padding. The close button destroys the
 * window entity.
 */
using System.Collections;
using JetBrains.Annotations;
using Entitas;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using MahjongTaleClient.UnityScripts.Extensions;
using MahjongTaleLogic.Communication;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
  public class ToDoListWindowBehaviour : MonoBehaviour, IWindowController, IScrollable
  {
    #region fields

    [SerializeField]
    private Transform buttonsContainer;
    
    private Entity _entity;

    float scrollingAnimationTime = 0.25f;

    #endregion

    public void Initialize(Entity creatingEntity)
    {
      _entity = creatingEntity;
      var prefabs = PrefabsUtility.GetPrefabs();

      var buttonPrefab = prefabs.spotButton;
      var currentRoomId = Pools.persistent.GetGroup(Matcher.AllOf(PersistentMatcher.CurrentPlayer,
                                                                  PersistentMatcher.CurrentRoom))
                               .GetSingleEntity()
                               .currentRoom.roomId;
      
      var rooms = Pools.persistent.globalConfig.castleConfig.Rooms;
      // The clamp only affects which room config is read. With 5 rooms and id 7 the config at
      // index 4 is used, but the buttons still receive 7.
      var room = rooms[Mathf.Min(currentRoomId, (rooms.Count - 1))];
      var lastIncompleteSpotId = -1;

      for (var spotId = 0; spotId < room.Spots.Count; spotId++)
      {
        if (IsIntroLevel(currentRoomId, spotId))
        {
          continue;
        }

        CreateMissionButton(buttonPrefab, currentRoomId, spotId);

        // The negative check keeps only the first unlocked spot; later unlocked spots do not move
        // the scroll target.
        if (lastIncompleteSpotId < 0 && ProgressUtility.GetSpotState(currentRoomId, spotId) == SpotState.Unlocked)
        {
          lastIncompleteSpotId = spotId;
        }
      }

      if (lastIncompleteSpotId >= 0)
      {
        StartCoroutine(ScrollWithDelay(lastIncompleteSpotId));
      }
    }

    public void OnHide()
    {
    }

    public void OnRestore()
    {
    }

    private bool IsIntroLevel(int roomId, int spotId)
    {
      return roomId == 0 && spotId == 0;
    }

    private IEnumerator ScrollWithDelay(int id)
    {
      // Yielding one frame lets the layout position the new buttons before their offsets are read.
      yield return null;
      ScrollToElement(id);
    }

    private GameObject CreateMissionButton(GameObject buttonPrefab, int roomId, int spotId)
    {
      var spot = Instantiate(buttonPrefab, buttonsContainer);
      var spotTransform = spot.transform;
      spotTransform.localPosition = Vector3.zero;
      spotTransform.localScale = Vector3.one;
      var behaviour = spot.GetComponent<ToDoListElementBehaviour>();
      behaviour.Prepare(roomId, spotId);
      return spot;
    }

    public float ScrollToElement(int id)
    {
      var spotList = gameObject.GetComponentsInChildren<ToDoListElementBehaviour>();

      foreach (var spot in spotList)
      {
        if (spot.SpotId == id)
        {
          // Abs turns the button's y offset inside the content into a positive distance from the
          // top.
          return ScrollToPosition(Mathf.Abs(spot.transform.localPosition.y));
        }
      }

      // Returns 0 without scrolling when no button has the requested SpotId.
      return 0;
    }

    public float ScrollToPosition(float position)
    {
      var scrollRect = GetComponentInChildren<ScrollRect>();
      // The top padding is removed from the target, so a button at y -350 with padding 20 scrolls
      // to 330.
      int padding = scrollRect.content.GetComponent<VerticalLayoutGroup>().padding.top;

      return scrollRect.ScrollToVerticalPosition(position - padding, scrollingAnimationTime);
    }

    #region UI button handlers

    [UsedImplicitly]
    public void OnCloseWindowButtonClicked()
    {
      Pools.scene.SafeDestroyEntity(_entity);
    }

    #endregion
  }
}
