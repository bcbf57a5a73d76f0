/*
 * Contract for a game mode strategy that is initialized from a configuration and produces a
 * GameModeStrategyResult.
 */
using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace MahjongTaleClient.Strategies.GameModes
{
	public interface IGameModeStrategy
	{
        Mahjong.Client.GameModeStrategyResult GetResult();
        void Initialize(GameModeStrategyConfiguration configuration);
    }

    
}
