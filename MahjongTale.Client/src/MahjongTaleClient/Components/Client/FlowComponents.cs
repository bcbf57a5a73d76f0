/*
 * Game flow state, split between the persistent pool and the scene pool. A few components carry
 * data: the coroutine runner, the current scene name, the mission result, the castle progress and
 * the translated texts; the rest are flags. SingleEntity marks a component that at most one entity
 * of its pool may hold.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleLogic.Communication.Models.Gamestate;
using SharedScripts.Enums.Gameplay;

namespace Mahjong.Client {

	[Scene]
	public class AFKMarkedComponent : IComponent { }

	[Scene]
	public class AutoPlayComponent : IComponent { }

	[PersistentAttribute]
	public class BeforeFirstGameEnded : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class ClientGameInfoComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class CompletedComponent : IComponent { }

	/// <summary>
	/// Being a single entity, GetSingleEntity on its group returns null when no entity has it and
	/// throws when two do.
	/// </summary>
	[PersistentAttribute]
	[SingleEntity]
	public class CoroutineRunnerComponent : IComponent {
		public CoroutineRunner runner;
	}

	[PersistentAttribute]
	[SingleEntity]
	public class CurrentSceneComponent : IComponent {
		public string name;
	}

	[PersistentAttribute]
	public class GameJoinComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class GameTimerRulesComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class GameplayTypeComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class HardResetComponent : IComponent { }

	[Scene]
	public class InputSystemsComponent : IComponent { }

	[Scene]
	public class LevelDifficultyComponent : IComponent { }

	[Scene]
	[SingleEntity]
	public class MissionResultComponent : IComponent {
		/// <summary>
		/// Scene pool only, and single: one mission result at a time.
		/// </summary>
		public MissionResult result;
	}

	[PersistentAttribute]
	public class PersistentSystemsComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class PlayerDataComponent : IComponent { }

	[Scene]
	public class PlayerLastCommandTimeComponent : IComponent { }

	[PersistentAttribute]
	public class PlayerProgressComponent : IComponent {
		/// <summary>
		/// AnalyticsUtility looks for the entity that holds this together with CurrentPlayer.
		/// </summary>
		public CastleProgress castleProgress;
	}

	[Scene]
	public class SceneLoaderComponent : IComponent { }

	[PersistentAttribute]
	public class ShowingAdvertisementComponent : IComponent { }

	/// <summary>
	/// A single-entity flag with no fields: it marks at most one persistent entity as a solo game.
	/// </summary>
	[PersistentAttribute]
	[SingleEntity]
	public class SoloGameComponent : IComponent { }

	[PersistentAttribute]
	public class ToInstantiateOnSceneLoadComponent : IComponent { }

	[PersistentAttribute]
	[SingleEntity]
	public class TranslatedTextsComponent : IComponent {
		/// <summary>
		/// Keyed by IDS key; IdsUtility.GetTextFromIds returns the key itself when an entry or the
		/// whole entity is missing.
		/// </summary>
		public Dictionary<string, string> texts;
	}
}
