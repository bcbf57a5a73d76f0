namespace MahjongTaleClient.SharedScripts.Enums
{
	// The animator triggers an entity's view plays (Entity.PlayTriggeredAnimation).
	public enum AnimationTriggerType
	{
		/// <summary>
		/// Played on blocked and blocking tiles by BlockedTilesOverlayOnboardingBehaviour.
		/// </summary>
		Hint
	}
}
