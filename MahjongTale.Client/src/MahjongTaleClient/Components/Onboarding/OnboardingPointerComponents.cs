/*
 * Empty scene-pool flag for an entity that currently has an onboarding pointer over it.
 */
using Entitas;

namespace MahjongTaleClient.Components.Gameplay.Onboarding {

	[Scene]
	public class OnboardingPointerComponent : IComponent { }
}
