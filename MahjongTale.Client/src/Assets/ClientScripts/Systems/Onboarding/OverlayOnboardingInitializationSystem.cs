using System.Linq;
using Entitas;
using MahjongTaleClient.Onboarding;

namespace MahjongTaleClient.SharedScripts.Systems.Onboarding
{
	// When the mission starts (GameJoin, from the briefing's play button), the overlay onboarding elements that the
	// mission's configuration triggers (MissionConfiguration.TriggeredOnboarding) are initialized: each then waits for
	// its own trigger to add itself to the scene's playable sequence.
	public class OverlayOnboardingInitializationSystem : ReactiveSystem
	{
		public OverlayOnboardingInitializationSystem() : base(Pools.persistent, PersistentMatcher.GameJoin)
		{
		}

		protected override void Execute(Entity entity)
		{
			// A new set of elements is made on every GameJoin, so nothing carries over from an
			// earlier mission. This array's order is the order in which they are initialized.
			var elements = new OverlayOnboardingSequenceElement[]
			{
				new CollectingTilesOnboardingSequenceElement(),
				new BlockedTilesOnboardingSequenceElement(),
				new DifferentSizedTilesOnboardingSequenceElement(),
				new LimitedMovesOnboardingSequenceElement(),
				new PowerUpButtonOnboardingSequenceElement(),
				new PowerUpFromButtonOnBlockOnboardingSequenceElement(),
				new PowerUpFromButtonOnLastMoveOnboardingSequenceElement()
			};
			// Each element decides for itself, and an element that says no is never initialized
			// for this mission.
			foreach (var element in elements.Where(e => e.ShouldPlayOnboarding()))
			{
				element.InitializeOnboarding();
			}
		}
	}
}
