/*
 * Server-side components, almost all of them empty flags. Most are tagged for the persistent pool
 * only. GameBoardsLeftToRandomize, GameInfoUpdateData and LastBoardEffectTime are tagged for the
 * scene pool only. GameCoroutinesStack and Player are tagged for both pools.
 */
using Entitas;

namespace Mahjong.Server {

	[PersistentAttribute]
	public class AssetBundlesSettingsComponent : IComponent { }

	[PersistentAttribute]
	public class BotSettingsComponent : IComponent { }

	[PersistentAttribute]
	public class CollectingGachaComponent : IComponent { }

	[PersistentAttribute]
	public class DailyBonusSettingsComponent : IComponent { }

	[Scene]
	public class GameBoardsLeftToRandomizeComponent : IComponent { }

	/// <summary>
	/// Tagged for both pools, so the component has an id in the persistent pool and in the scene
	/// pool.
	/// </summary>
	[PersistentAttribute]
	[Scene]
	public class GameCoroutinesStackComponent : IComponent { }

	[Scene]
	public class GameInfoUpdateDataComponent : IComponent { }

	[PersistentAttribute]
	public class GeneratedBotsComponent : IComponent { }

	[Scene]
	public class LastBoardEffectTimeComponent : IComponent { }

	/// <summary>
	/// Also tagged for both pools; which pool's entity holds it depends on the code that adds it.
	/// </summary>
	[PersistentAttribute]
	[Scene]
	public class PlayerComponent : IComponent { }

	[PersistentAttribute]
	public class RunningBotsComponent : IComponent { }

	[PersistentAttribute]
	public class SynchronizingRulesBlueprintsComponent : IComponent { }

	[PersistentAttribute]
	public class TreasureReceivingComponent : IComponent { }
}
