/*
 * Fail popup that chooses its texts by how the game was lost. A time-limited single-player
 * strategy shows the out-of-time keys and a limited-moves strategy shows the out-of-moves keys.
 * Anything else shows the blocked keys. The back button queues a scene change to the lobby.
 */
using Entitas;
using JetBrains.Annotations;
using Mahjong.Client;
using MahjongTaleClient.Strategies.GameModes;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using UnityEngine;
using UnityScripts.Extensions;

namespace UnityScripts.Popups.Contents
{
	public class FailWindowBehaviour : MonoBehaviour, IWindowController
	{
		public void Initialize(Entity creatingEntity)
		{
			var failingGameModeStrategyEntity = Pools.scene.GetSingleEntity(SceneMatcher.FailingGameModeStrategy);
			// When no failing-strategy entity exists this stays null; both `is` checks are then
			// false and the blocked texts are shown.
			var failingGameModeStrategy = failingGameModeStrategyEntity == null ? null : failingGameModeStrategyEntity.failingGameModeStrategy.strategy;
			var scrollBase = GetComponentInChildren<ScrollBaseBehaviour>();
			if (failingGameModeStrategy is LimitedTimeSingleplayerGameModeStrategy)
			{
				scrollBase.SetUpperTitle("IDS_OUT_OF_TIME_P0");
				scrollBase.SetLowerTitle("IDS_OUT_OF_TIME_P1");
			}
			else if(failingGameModeStrategy is LimitedMovesGameModeStrategy)
			{
				scrollBase.SetUpperTitle("IDS_OUT_OF_MOVES_P0");
				scrollBase.SetLowerTitle("IDS_OUT_OF_MOVES_P1");
			}
			else
			{
				scrollBase.SetUpperTitle("IDS_BLOCKED_P0");
				scrollBase.SetLowerTitle("IDS_BLOCKED_P1");
			}
		}

		public void OnHide()
		{
		}

		public void OnRestore()
		{
		}

		[UsedImplicitly]
		public void GoBackToLobby()
		{
			// Adds a change-scene input for "LobbyScene" to a new scene-pool entity.
			Pools.scene.CreateEntity().ReplaceChangeSceneInput("LobbyScene");
		}
	}
}
