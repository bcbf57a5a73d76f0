/*
 * Scene-pool component that holds an IGameModeStrategy object for a failing game mode.
 */
using Entitas;
using MahjongTaleClient.Strategies.GameModes;

namespace MahjongTaleClient.Components.Gameplay {

	[Scene]
	public class FailingGameModeStrategyComponent : IComponent {
		public IGameModeStrategy strategy;
	}
}
