/*
 * Plays a caller-supplied list of dialog keys in a dialog onboarding window, created from the
 * prefab each time Play runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Mahjong.Client;

namespace MahjongTaleClient.UnityScripts.Tools.Sequences
{
  public class CustomDialogSequenceElement : PlayableSequenceElement
  {
    private Action _onComplete;
    private IEnumerable<string> _dialogs;

    public CustomDialogSequenceElement(IEnumerable<string> dialogs, Action onComplete)
    {
      _dialogs = dialogs;
      _onComplete = onComplete;
    }

    public override void Play()
    {
      var prefabs = PrefabsUtility.GetPrefabs();
      var onboardingObject = UnityEngine.Object.Instantiate(prefabs.DialogOnboarding);
      var onboardingBehaviour = onboardingObject.AddComponent<MahjongTaleClient.Onboarding.DialogOnboardingBehaviour>();

      onboardingBehaviour.Prepare(_dialogs.ToArray());

      // The caller's callback is added before ReportPlaybackFinished. Multicast delegates run in
      // subscription order, so the callback runs first when the dialog completes.
      if (_onComplete != null)
        onboardingBehaviour.OnCompleteAction += _onComplete;

      onboardingBehaviour.OnCompleteAction += ReportPlaybackFinished;
    }
  }
}
