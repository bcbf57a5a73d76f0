using UnityEngine;

namespace MahjongTaleClient.UnityScripts.UI
{
  // Marks the game screen's remaining-moves counter, which the limited-moves onboarding lifts into its overlay.
  public class RemainingMovesCounter : MonoBehaviour
  {
  }
}
