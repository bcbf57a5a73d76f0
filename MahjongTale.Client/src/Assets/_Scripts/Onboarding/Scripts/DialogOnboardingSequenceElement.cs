/*
 * Plays the dialog lines tied to a trigger and to a room, spot and mission. BuildOnboardingDialogs
 * produces the keys from the trigger's pattern, and Play shows them in a dialog onboarding window
 * or finishes at once when there are none.
 */
using System.Collections.Generic;
using System.Linq;
using MahjongTaleClient.Onboarding;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using Mahjong.Client;
using UnityEngine;

namespace MahjongTaleClient.UnityScripts.Tools.Sequences
{
  public class DialogOnboardingSequenceElement : PlayableSequenceElement
  {
    private DialogTrigger _trigger;
    private int _roomId;
    private int _spotId;
    private int _missionId;

    public DialogOnboardingSequenceElement(DialogTrigger trigger, int roomId, int spotId, int missionId)
    {
      _trigger = trigger;
      _roomId = roomId;
      _spotId = spotId;
      _missionId = missionId;
    }

    public override void Play()
    {
      var dialogs = BuildOnboardingDialogs(_trigger, _roomId, _spotId, _missionId).ToArray();
      if (dialogs.Length == 0)
      {
        ReportPlaybackFinished();
        return;
      }

      var prefabs = PrefabsUtility.GetPrefabs();
      var onboardingObject = UnityEngine.Object.Instantiate(prefabs.DialogOnboarding);
      var onboardingBehaviour = onboardingObject.AddComponent<MahjongTaleClient.Onboarding.DialogOnboardingBehaviour>();
      onboardingBehaviour.Prepare(dialogs);
      onboardingBehaviour.OnCompleteAction = ReportPlaybackFinished;
    }

    /// <summary>
    /// The sequence is lazy, so it is materialised with ToArray in Play before the translations are
    /// checked.
    /// </summary>
    private static IEnumerable<string> BuildOnboardingDialogs(DialogTrigger trigger, int roomId, int spotId, int missionId)
    {
      var dialogIdsPattern = OnboardingTriggerNames.patterns[trigger];
      var translations = Pools.persistent.translatedTexts.texts;
      var currentPartId = 0;
      // Placeholder {0} gets the part number and {1} to {3} get the room, spot and mission ids; a
      // pattern may use only some of them.
      var currentPartKey = string.Format(dialogIdsPattern, currentPartId, roomId, spotId, missionId);
      // Parts are numbered from 0 upward and the loop stops at the first missing key. For example,
      // with parts 0, 1 and 3 translated, only 0 and 1 are shown.
      while (translations.ContainsKey(currentPartKey))
      {
        // Yields the key, not the translated text; the dialog behaviour receives keys.
        yield return currentPartKey;
        ++currentPartId;
        currentPartKey = string.Format(dialogIdsPattern, currentPartId, roomId, spotId, missionId);
      }
    }
  }
}
