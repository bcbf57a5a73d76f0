/*
 * Power-up button onboarding that starts only when the player is stuck. Instead of the board-load
 * trigger, it listens for a FailingGameModeStrategy entity. When one appears and no moves are
 * left, not counting power-ups, it queues itself, stops listening, destroys that entity and marks
 * itself launched. The button entity is fetched on a zero-delay call after the first power-up
 * button entity is added.
 */
using DG.Tweening;
using Entitas;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleClient.Utilities;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Client;
using Mahjong.Shared;
using UnityScripts.Extensions;

namespace MahjongTaleClient.Onboarding
{
  public class PowerUpFromButtonOnBlockOnboardingSequenceElement : BasePowerUpFromButtonOnboardingSequenceElement
  {
    private bool _didLaunchOnboarding;

    public PowerUpFromButtonOnBlockOnboardingSequenceElement()
      : base(OverlayOnboardingTrigger.UsingPowerUpFromButtonWhenBlocked, null)
    {
    }

    public override void InitializeOnboarding()
    {
      base.InitializeOnboarding();
      Pools.scene.GetGroup(SceneMatcher.PowerUpButton).OnEntityAdded += OnPowerUpButtonEntityAdded;
    }

    private void OnPowerUpButtonEntityAdded(Group group, Entity entity, int index, IComponent component)
    {
      // Unsubscribes at the first button, so the fetch is scheduled only once.
      Pools.scene.GetGroup(SceneMatcher.PowerUpButton).OnEntityAdded -= OnPowerUpButtonEntityAdded;
      // A zero-delay tween call runs the fetch after the current group event instead of inside it.
      DOVirtual.DelayedCall(0f, FetchButtonEntity);
    }

    protected override void SetupLaunchTrigger()
    {
      Pools.scene.GetGroup(SceneMatcher.FailingGameModeStrategy).OnEntityAdded += PowerUpFromButtonOnBlockOnboardingSequenceElement_OnEntityAdded;
    }

    private void PowerUpFromButtonOnBlockOnboardingSequenceElement_OnEntityAdded(Group @group, Entity entity, int index, IComponent component)
    {
      CheckIfBlockedAndPlay();
    }

    private void CheckIfBlockedAndPlay()
    {
      if (!_didLaunchOnboarding && Mahjong.Shared.BoardUtility.IsPlayerStuckIgnoringPowerUps())
      {
        PlayableSequenceUtility.AddElementToSceneSequence(this);
        Pools.scene.GetGroup(SceneMatcher.FailingGameModeStrategy).OnEntityAdded -= PowerUpFromButtonOnBlockOnboardingSequenceElement_OnEntityAdded;
        // Removes the entity that raised the event; together with the flag and the unsubscribe,
        // the element is queued at most once.
        Pools.scene.TryDestroySingleEntity(SceneMatcher.FailingGameModeStrategy);
        _didLaunchOnboarding = true;
      }
    }
  }
}
