/*
 * Power-up button onboarding that starts when one move remains. It watches updates of the
 * remaining-moves counter entity, queues itself the first time MovesLeft equals 1 and then
 * unsubscribes. As in the blocked variant, the button entity is fetched on a zero-delay call after
 * the first power-up button is added. Play also activates the button's game object.
 */
using DG.Tweening;
using Entitas;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleClient.Utilities;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Client;

namespace MahjongTaleClient.Onboarding
{
  public class PowerUpFromButtonOnLastMoveOnboardingSequenceElement : BasePowerUpFromButtonOnboardingSequenceElement
  {
    public PowerUpFromButtonOnLastMoveOnboardingSequenceElement()
      : base(OverlayOnboardingTrigger.UsingPowerUpFromButtonOnLastMove, null)
    {
    }

    public override void InitializeOnboarding()
    {
      base.InitializeOnboarding();
      Pools.scene.GetGroup(SceneMatcher.PowerUpButton).OnEntityAdded += PowerUpButtonEntityAdded;
    }

    private void PowerUpButtonEntityAdded(Group group, Entity entity, int index, IComponent component)
    {
      Pools.scene.GetGroup(SceneMatcher.PowerUpButton).OnEntityAdded -= PowerUpButtonEntityAdded;
      DOVirtual.DelayedCall(0f, FetchButtonEntity);
    }

    public override void Play()
    {
      base.Play();
      // Activated after base.Play has prepared the overlay for the button.
      ButtonEntity.view.gameObject.SetActive(true);
    }

    protected override void SetupLaunchTrigger()
    {
      Pools.scene.GetGroup(SceneMatcher.RemainingMovesCounter).OnEntityUpdated += CheckIfLastMoveAndPlay;
    }

    private void CheckIfLastMoveAndPlay(Group group, Entity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
      // Checked on every counter update. For example, going from 2 moves to 1 queues it, while a
      // jump from 2 to 0 never does.
      if (Pools.scene.remainingMovesCounter.MovesLeft == 1)
      {
        PlayableSequenceUtility.AddElementToSceneSequence(this);
        Pools.scene.GetGroup(SceneMatcher.RemainingMovesCounter).OnEntityUpdated -= CheckIfLastMoveAndPlay;
      }
    }
  }
}
