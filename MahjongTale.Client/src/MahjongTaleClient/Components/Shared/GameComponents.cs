/*
 * Game and match state flags, all empty. CurrentTime, DeltaTime, FakePlayersInGames, OnNextBoard
 * and PlayersInGames are tagged for the persistent pool only. Emoticon, GameTimer and SceneSystems
 * are tagged for the scene pool only. Every other class here is tagged for both pools.
 */
using Entitas;

namespace Mahjong.Shared {

	[PersistentAttribute]
	[Scene]
	public class ComboMeterComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class CurrentGameComponent : IComponent { }

	/// <summary>
	/// CurrentTime and DeltaTime are empty classes, so the times themselves are not stored in these
	/// classes.
	/// </summary>
	[PersistentAttribute]
	public class CurrentTimeComponent : IComponent { }

	[PersistentAttribute]
	public class DeltaTimeComponent : IComponent { }

	[Scene]
	public class EmoticonComponent : IComponent { }

	[PersistentAttribute]
	public class FakePlayersInGamesComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class FillWithBotsComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class GameDurationComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class GameInfoComponent : IComponent { }

	[Scene]
	public class GameTimerComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class OffensiveGameplayTypeComponent : IComponent { }

	[PersistentAttribute]
	public class OnNextBoardComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class PlayerRaceStatusComponent : IComponent { }

	[PersistentAttribute]
	public class PlayersInGamesComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class PlayersVisualInfoComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class RequiredPlayersComponent : IComponent { }

	/// <summary>
	/// Scene pool only, unlike most classes here, so this flag is reached through Pools.scene.
	/// </summary>
	[Scene]
	public class SceneSystemsComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class ScoreBuildupModeComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class WaitingForPlayersComponent : IComponent { }
}
