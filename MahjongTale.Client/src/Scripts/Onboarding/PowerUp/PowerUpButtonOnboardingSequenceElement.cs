/*
 * Power-up button onboarding for the UsingPowerUpFromButton trigger, with the base class behaviour
 * unchanged.
 */
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleLogic.Communication.Enumerations;

namespace MahjongTaleClient.Onboarding
{
  public class PowerUpButtonOnboardingSequenceElement : BasePowerUpFromButtonOnboardingSequenceElement
  {
    public PowerUpButtonOnboardingSequenceElement()
      : base(OverlayOnboardingTrigger.UsingPowerUpFromButton, null)
    {
    }
  }
}
