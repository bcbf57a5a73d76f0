/*
 * Walks the player through using a power-up button. InitializeOnboarding reads the power-up type
 * from the current mission config. FetchButtonEntity finds the scene's power-up button entity of
 * that type and caches it. Play then opens a button overlay that points at it, with translated
 * text. The text key is the trigger's overlay pattern filled with the upper-cased power-up type,
 * so InitializeOnboarding has to run before Play or GetIdsForOnboarding.
 */
using System.Linq;
using Entitas;
using MahjongTaleClient.Extensions;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Client;

namespace MahjongTaleClient.Onboarding
{
  public class BasePowerUpFromButtonOnboardingSequenceElement : OverlayOnboardingSequenceElement
  {
    protected Entity ButtonEntity;
    private bool _alreadyFetched;

    /// <summary>
    /// The powerUpType argument is not passed on; the type is set later, from the mission config,
    /// in InitializeOnboarding.
    /// </summary>
    public BasePowerUpFromButtonOnboardingSequenceElement(OverlayOnboardingTrigger trigger, PowerUpType? powerUpType)
      : base(trigger, null)
    {
    }

    public override void Play()
    {
      FetchButtonEntity();

      var onboardingBehaviour = OnboardingObject.AddComponent<ButtonOverlayOnboardingBehaviour>();

      ButtonEntity.view.gameObject.GetComponent<GameplayPowerUpButtonBehaviour>().PrepareButtonForOnboarding();
      onboardingBehaviour.Prepare(GetTranslatedOnboardingContent(), ButtonEntity);
      onboardingBehaviour.OnCompleteAction += ReportPlaybackFinished;
    }

    protected void FetchButtonEntity()
    {
      // Once a fetch has run, ButtonEntity keeps its first result, even if more buttons are added
      // to the scene later.
      if (_alreadyFetched)
        return;

      var buttonEntities = Pools.scene.GetGroup(SceneMatcher.PowerUpButton).GetEntities();
      // FirstOrDefault leaves ButtonEntity null when no button in the group has the configured
      // type, and Play uses ButtonEntity without checking it.
      ButtonEntity = buttonEntities.FirstOrDefault(e => e.powerUpButton.type == _powerUpType);
      _alreadyFetched = true;
    }

    public override void InitializeOnboarding()
    {
      base.InitializeOnboarding();
      var currentConfig = Pools.persistent.globalConfig.castleConfig.GetCurrentMissionConfig();
      _powerUpType = currentConfig.TriggeredOnboardingElement;
    }

    protected override string GetIdsForOnboarding()
    {
      return string.Format(OnboardingTriggerNames.OverlayPatterns[_trigger], _powerUpType.ToString().ToUpper());
    }
  }
}
