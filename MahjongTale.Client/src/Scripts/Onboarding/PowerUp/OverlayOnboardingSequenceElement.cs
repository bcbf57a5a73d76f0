/*
 * Base for onboarding elements that play over the board. InitializeOnboarding subscribes to the
 * group of scene entities that have both LoadBoardInput and BoardDefinition. When the first such
 * entity appears, the element queues itself in the scene sequence on a zero-delay tween call, and
 * both handlers unsubscribe. ShouldPlayOnboarding compares the trigger with the current mission
 * config, and GetTranslatedOnboardingContent turns the subclass's key into text.
 */
using DG.Tweening;
using Entitas;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleClient.UnityScripts.Tools.Sequences;
using MahjongTaleClient.Utilities;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Client;
using UnityScripts.Extensions;
using UnityEngine;
using MahjongTaleClient.Extensions;

namespace MahjongTaleClient.Onboarding
{
  public abstract class OverlayOnboardingSequenceElement : PlayableSequenceElement
  {
    public readonly OverlayOnboardingTrigger _trigger;
    protected PowerUpType? _powerUpType;

    protected abstract string GetIdsForOnboarding();

    protected OverlayOnboardingSequenceElement(OverlayOnboardingTrigger trigger, PowerUpType? powerUpType)
    {
      _trigger = trigger;
      _powerUpType = powerUpType;
    }

    /// <summary>
    /// Each read instantiates a new dialog onboarding prefab, so each Play here reads it once.
    /// </summary>
    protected GameObject OnboardingObject
    {
      get
      {
        var prefabs = PrefabsUtility.GetPrefabs();
        return Object.Instantiate(prefabs.DialogOnboarding);
      }
    }

    public virtual void InitializeOnboarding()
    {
      SetupLaunchTrigger();
    }

    public virtual bool ShouldPlayOnboarding()
    {
      var currentConfig = Pools.persistent.globalConfig.castleConfig.GetCurrentMissionConfig();
      if (!currentConfig.TriggeredOnboarding.HasValue)
        return false;
      return currentConfig.TriggeredOnboarding.Value == _trigger;
    }

    protected string GetTranslatedOnboardingContent()
    {
      var translations = Pools.persistent.translatedTexts.texts;
      // A missing translation falls back to the raw key, so the key itself is shown as the text.
      if (!translations.ContainsKey(GetIdsForOnboarding()))
        return GetIdsForOnboarding();
      return translations[GetIdsForOnboarding()];
    }

    public override string ToString()
    {
      return _trigger + " : " + _powerUpType;
    }

    protected virtual void SetupLaunchTrigger()
    {
      Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.LoadBoardInput, SceneMatcher.BoardDefinition)).OnEntityAdded += AddToSequence;
      // Added after AddToSequence, so the first entity still reaches AddToSequence before both
      // handlers are removed.
      Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.LoadBoardInput, SceneMatcher.BoardDefinition)).OnEntityAdded += UnsubscribeFromTrigger;
    }

    private void AddToSequence(Group group, Entity entity, int index, IComponent component)
    {
      // The zero-delay tween call queues the element on a later update instead of inside the group
      // event.
      DOVirtual.DelayedCall(0f, () =>
      {
        PlayableSequenceUtility.AddElementToSceneSequence(this);
      });
    }

    private void UnsubscribeFromTrigger(Group group, Entity entity, int index, IComponent component)
    {
      // remove handler
      Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.LoadBoardInput, SceneMatcher.BoardDefinition)).OnEntityAdded -= AddToSequence;
      Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.LoadBoardInput, SceneMatcher.BoardDefinition)).OnEntityAdded -= UnsubscribeFromTrigger;
    }
  }
}
