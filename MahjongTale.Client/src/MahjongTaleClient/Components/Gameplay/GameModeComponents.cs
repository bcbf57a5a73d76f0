/*
 * Game-mode state in the scene pool: the active IGameModeStrategy, counters for moves and seconds
 * left, a frozen-time flag and a strategy-view flag. [SingleEntity] on the two counters and on the
 * frozen-time flag means at most one entity in the pool should carry each of them.
 */
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleClient.Strategies.GameModes;

namespace MahjongTaleClient.Components.Gameplay.GameModes {

	[Scene]
	[SingleEntity]
	public class FrozenTimeCounterComponent : IComponent { }

	[Scene]
	public class GameModeStrategyComponent : IComponent {
		public IGameModeStrategy GameModeStrategy;
	}

	[Scene]
	[SingleEntity]
	public class RemainingMovesCounterComponent : IComponent {
		public int MovesLeft;
	}

	[Scene]
	[SingleEntity]
	public class RemainingTimeCounterComponent : IComponent {
		public float SecondsLeft;
	}

	[Scene]
	public class StrategyViewComponent : IComponent { }
}
