using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;

namespace MahjongTaleClient.SharedScripts.Enums.Dialogs
{
	// The translation keys of the onboarding texts.
	public static class OnboardingTriggerNames
	{
		// A dialog's parts: {0} part (0, 1, ...), {1} room, {2} spot, {3} mission.
		public static Dictionary<DialogTrigger, string> patterns = new Dictionary<DialogTrigger, string>
		{
			{ DialogTrigger.MissionStart, "IDS_DIALOG_MISSION_START_{1}_{2}_{3}_P{0}" },
			{ DialogTrigger.BeforeSpotAnimation, "IDS_DIALOG_BEFORE_SPOT_ANIMATION_{1}_{2}_{3}_P{0}" },
			{ DialogTrigger.AfterSpotAnimation, "IDS_DIALOG_AFTER_SPOT_ANIMATION_{1}_{2}_{3}_P{0}" },
			{ DialogTrigger.RoomEnter, "IDS_DIALOG_ROOM_ENTER_{1}_{2}_{3}_P{0}" }
		};

		// An overlay onboarding's text; for the power-up button ones {0} is the power-up's name in upper case.
		public static Dictionary<OverlayOnboardingTrigger, string> OverlayPatterns = new Dictionary<OverlayOnboardingTrigger, string>
		{
			{ OverlayOnboardingTrigger.CollectingTiles, "IDS_ONBOARDING_COLLECTING_TILES" },
			{ OverlayOnboardingTrigger.PairingBlockedTiles, "IDS_ONBOARDING_PAIRING_BLOCKED_TILES" },
			{ OverlayOnboardingTrigger.CollectingTilesOfDifferentSizes, "IDS_ONBOARDING_COLLECTING_TILES_OF_DIFFERENT_SIZES" },
			{ OverlayOnboardingTrigger.LimitedMoves, "IDS_ONBOARDING_LIMITED_MOVES" },
			{ OverlayOnboardingTrigger.UsingPowerUpFromButton, "IDS_ONBOARDING_{0}_FROM_BUTTON" },
			{ OverlayOnboardingTrigger.UsingPowerUpFromButtonWhenBlocked, "IDS_ONBOARDING_{0}_FROM_BUTTON_WHEN_BLOCKED" },
			{ OverlayOnboardingTrigger.UsingPowerUpFromButtonOnLastMove, "IDS_ONBOARDING_{0}_FROM_BUTTON_ON_LAST_MOVE" }
		};
	}
}
