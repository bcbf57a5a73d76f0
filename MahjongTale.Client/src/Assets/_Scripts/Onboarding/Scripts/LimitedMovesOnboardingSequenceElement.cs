/*
 * Points at the remaining-moves counter with a short text. Unlike the tile elements, it searches
 * no entities. Play finds the first RemainingMovesCounter object in the scene and hands its game
 * object to a UI element overlay.
 */
using Entitas;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Client;
using UnityScripts.Onboarding.OnboardingBehaviours;
using UnityEngine;
using MahjongTaleClient.UnityScripts.UI;

namespace MahjongTaleClient.Onboarding
{
  public class LimitedMovesOnboardingSequenceElement : OverlayOnboardingSequenceElement
  {
    private Entity _tileEntity;
    private Entity _pairEntity;
    private bool _alreadyFetched;

    public LimitedMovesOnboardingSequenceElement()
      : base(OverlayOnboardingTrigger.LimitedMoves, null)
    {
    }

    public override void Play()
    {
      var remainingMovesCounterContainer = Object.FindObjectOfType<RemainingMovesCounter>().gameObject;
      
      var onboardingBehaviour = OnboardingObject.AddComponent<GameplayUiElementOnboarding>();

      // The text comes from IdsUtility rather than the base class's translation lookup.
      onboardingBehaviour.Prepare(remainingMovesCounterContainer, Mahjong.Client.IdsUtility.GetTextFromIds(GetIdsForOnboarding()));
      onboardingBehaviour.OnCompleteAction = ReportPlaybackFinished;
    }

    protected override string GetIdsForOnboarding()
    {
      return OnboardingTriggerNames.OverlayPatterns[_trigger];
    }
  }
}
