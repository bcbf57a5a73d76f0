using UnityScripts.Popups.Contents;

namespace Mahjong.Client
{
  public static class InGameRecoveryMessageProcessingSystem
  {
    public static void ProcessSuccessfulPurchase(TimeAndMovesOfferWindowBehaviour window)
    {
      window.AddTimeAndMoves();
      window.CloseWindow(true);
    }
  }
}
