/*
 * Rule components. Most are empty flags. CollectingRules is the only class that carries data, a
 * collecting strategy. Each rule is tagged for the persistent pool, the scene pool or both.
 */
using Entitas;

namespace Mahjong.Shared {

	[PersistentAttribute]
	public class AutoCollectRulesComponent : IComponent { }

	[PersistentAttribute]
	public class AvatarRulesComponent : IComponent { }

	[PersistentAttribute]
	public class BoardEffectRuleComponent : IComponent { }

	[Scene]
	public class BuildingBoardRulesComponent : IComponent { }

	[Scene]
	public class CollectingRulesComponent : IComponent {
		/// <summary>
		/// The strategy object used for collecting, held as an ICollectingStrategy.
		/// </summary>
		public ICollectingStrategy collectingStrategy;
	}

	/// <summary>
	/// Like FireEffectRules, this class name lacks the Component suffix that the other classes in
	/// this file use.
	/// </summary>
	[Scene]
	public class ComboMeterBuildupRules : IComponent { }

	[Scene]
	public class ComboMeterBurndownRulesComponent : IComponent { }

	[PersistentAttribute]
	public class EmoticonRulesComponent : IComponent { }

	[PersistentAttribute]
	public class ExperienceRulesComponent : IComponent { }

	/// <summary>
	/// Tagged for both pools, like RulesBlueprint.
	/// </summary>
	[PersistentAttribute]
	[Scene]
	public class FireEffectRules : IComponent { }

	[PersistentAttribute]
	public class GameModesHealthPointCostsComponent : IComponent { }

	[PersistentAttribute]
	public class GameModesNamesComponent : IComponent { }

	[PersistentAttribute]
	public class GameSetupRulesComponent : IComponent { }

	[Scene]
	public class InteractivityRulesComponent : IComponent { }

	[Scene]
	public class MarkingRulesComponent : IComponent { }

	[Scene]
	public class MatchingRulesComponent : IComponent { }

	[Scene]
	public class OnBoardStartEffectRulesComponent : IComponent { }

	[PersistentAttribute]
	public class RewardPointsRulesComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class RulesBlueprintComponent : IComponent { }

	[Scene]
	public class ScoreBuildupModeRulesComponent : IComponent { }

	[Scene]
	public class ScoringRulesComponent : IComponent { }

	[PersistentAttribute]
	public class ShadowSettingsComponent : IComponent { }

	[Scene]
	public class TileMatchingRulesComponent : IComponent { }

	[Scene]
	public class TilesCountRulesComponent : IComponent { }
}
