using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
  public class GameplayPowerUpButtonBehaviour : MonoBehaviour
  {
    // The onboarding asks the player to click this button, so it must be shown and clickable.
    public void PrepareButtonForOnboarding()
    {
      gameObject.SetActive(true);
      // Needs a Button on this same object; without one GetComponent returns null and this line
      // throws.
      GetComponent<Button>().interactable = true;
    }
  }
}
