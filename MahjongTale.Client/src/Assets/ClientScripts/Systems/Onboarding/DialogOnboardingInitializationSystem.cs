using Entitas;
using Mahjong.Client;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleClient.UnityScripts.Tools.Sequences;
using MahjongTaleClient.Utilities;

namespace MahjongTaleClient.SharedScripts.Systems.Onboarding
{
	// When the mission starts (GameJoin, from the briefing's play button), the mission-start dialog of the mission being
	// started (the player's room and spot, the mission after the completed ones) joins the scene's playable sequence.
	public class DialogOnboardingInitializationSystem : ReactiveSystem
	{
		public DialogOnboardingInitializationSystem() : base(Pools.persistent, PersistentMatcher.GameJoin)
		{
		}

		protected override void Execute(Entity entity)
		{
			// Room, spot and completed missions are read at GameJoin, so they fill {1}, {2} and
			// {3} of the mission-start pattern for the mission about to be played.
			PlayableSequenceUtility.AddElementToSceneSequence(new DialogOnboardingSequenceElement(DialogTrigger.MissionStart,
				ProgressUtility.GetCurrentRoomId(), ProgressUtility.GetCurrentSpotId(),
				ProgressUtility.GetCurrentSpotProgress().CompletedMissions));
		}
	}
}
