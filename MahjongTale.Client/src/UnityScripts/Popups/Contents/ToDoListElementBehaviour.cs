/*
 * Keeps the spot id and sets the first Text in the element's hierarchy to the spot's briefing
 * title.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
  public class ToDoListElementBehaviour : MonoBehaviour
  {
    public int SpotId { get; private set; }

    public void Prepare(int roomId, int spotId)
    {
      SpotId = spotId;

      var titleLabel = GetComponentInChildren<Text>();
      if (titleLabel != null)
      {
        // Room 2, spot 0 gives the key IDS_SPOT_TITLE_BRIEFING_2_0.
        titleLabel.text = IdsUtility.GetTextFromIds($"IDS_SPOT_TITLE_BRIEFING_{roomId}_{spotId}");
      }
    }
  }
}
