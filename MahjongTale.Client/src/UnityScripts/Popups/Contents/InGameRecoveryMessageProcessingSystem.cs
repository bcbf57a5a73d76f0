using Entitas;
using MahjongTaleClient.SharedScripts.Systems;
using UnityEngine;
using UnityScripts.Popups.Contents;

namespace Mahjong.Client
{
  // The server's answer to the purchase of time and moves (UseInGameRecoveryMessage): the offer window that waits for
  // it is answered (so its one-second fallback applies nothing), a successful purchase adds the time and moves, and the
  // answer is done with.
  public class InGameRecoveryMessageProcessingSystem : ReactiveSystem
  {
    public InGameRecoveryMessageProcessingSystem() : base(Pools.persistent, PersistentMatcher.UseInGameRecoveryMessage)
    {
    }

    protected override void Execute(Entity entity)
    {
      var message = entity.useInGameRecoveryMessage.message;
      // Every open offer window is marked as answered. On failure, marking is all that happens.
      foreach (var window in Object.FindObjectsOfType<TimeAndMovesOfferWindowBehaviour>())
      {
        window.ReceivedServerResponse = true;
        if (message.IsSuccess)
        {
          ProcessSuccessfulPurchase(window);
        }
      }

      // Destroying the message entity lets the next answer trigger this system afresh.
      Pools.persistent.DestroyEntity(entity);
    }

    public static void ProcessSuccessfulPurchase(TimeAndMovesOfferWindowBehaviour window)
    {
      // Time and moves are added before the window closes.
      window.AddTimeAndMoves();
      window.CloseWindow(true);
    }
  }
}
