using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace MahjongTaleClient.Strategies.GameModes
{
	// The limited-moves game mode (GameModeStrategyType.LimitedMoves). The scripts here only tell it apart from the
	// other modes (the fail and time-and-moves windows); the gameplay that plays a mission and asks for its result is
	// not among them, and GameModeStrategyResult names no result yet.
	public class LimitedMovesGameModeStrategy : IGameModeStrategy
	{
		/// <summary>
		/// Always gives the default value zero, since the enum names no result.
		/// </summary>
		public Mahjong.Client.GameModeStrategyResult GetResult()
		{
			return default(Mahjong.Client.GameModeStrategyResult);
		}

		/// <summary>
		/// The configuration is not kept, and nothing in this class reads it.
		/// </summary>
		public void Initialize(GameModeStrategyConfiguration configuration)
		{
		}
	}
}
