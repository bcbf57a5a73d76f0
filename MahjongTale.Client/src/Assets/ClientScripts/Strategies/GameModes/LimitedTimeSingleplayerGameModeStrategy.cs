using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace MahjongTaleClient.Strategies.GameModes
{
	// The limited-time single-player game mode (GameModeStrategyType.LimitedTimeSingleplayer). The scripts here only
	// tell it apart from the other modes (the fail and time-and-moves windows); the gameplay that plays a mission and
	// asks for its result is not among them, and GameModeStrategyResult names no result yet.
	public class LimitedTimeSingleplayerGameModeStrategy : IGameModeStrategy
	{
		/// <summary>
		/// Always gives the default value zero, since the enum names no result.
		/// </summary>
		public Mahjong.Client.GameModeStrategyResult GetResult()
		{
			return default(Mahjong.Client.GameModeStrategyResult);
		}

		/// <summary>
		/// The configuration is ignored, and nothing in this class keeps or reads it.
		/// </summary>
		public void Initialize(GameModeStrategyConfiguration configuration)
		{
		}
	}
}
