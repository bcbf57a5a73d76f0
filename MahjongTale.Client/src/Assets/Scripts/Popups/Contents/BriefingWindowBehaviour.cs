/*
 * Controller for the briefing window, which is driven by Initialize rather than by a builder.
 * Initialize stores the creating entity so that the close button can later destroy it. It gets the
 * current room, spot and spot progress through ProgressUtility and reads the spot and mission
 * configuration. It then activates one of the pre-built strategy layouts and fills the title,
 * level and mission-counter labels. Last, it hands the spot data to child receivers and flags the
 * entity as briefing content.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using JetBrains.Annotations;
using Mahjong.Shared;
using MahjongTaleClient.Extensions;
using MahjongTaleClient.UnityScripts.UI;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using UnityEngine;
using UnityEngine.UI;
using UnityScripts.Extensions;

namespace Mahjong.Client
{
	public class BriefingWindowBehaviour : MonoBehaviour, IWindowController
	{
		[SerializeField] private Transform CollectAllTilesStrategyObject;
		[SerializeField] private Transform CollectSelectedTilesLayouts;

		[SerializeField] private Text SpotTitleLabel;
		[SerializeField] private Text MissionsCounterLabel;
		[SerializeField] private Text TitleLabel;

		private Entity _windowEntity;

		/// <summary>
		/// Activates existing scene objects instead of instantiating views. Collect-all takes
		/// precedence over symbol strategies, and if several collect-all entries exist the last one
		/// is kept.
		/// </summary>
		private void PrepareStrategiesViews(MahjongTaleLogic.Communication.Models.GlobalConfig.MissionConfiguration missionConfiguration)
		{
			GameModeStrategyConfiguration collectAllTileStrategy = null;
			var collectSelectedTileStrategies = new List<GameModeStrategyConfiguration>();
			foreach (var strategy in missionConfiguration.Strategies)
			{
				if (strategy.Type == GameModeStrategyType.CollectTilesWithSymbol)
				{
					collectSelectedTileStrategies.Add(strategy);
				}
				else if (strategy.Type == GameModeStrategyType.CollectAllTiles)
				{
					collectAllTileStrategy = strategy;
				}
			}

			if (collectAllTileStrategy != null)
			{
				CollectAllTilesStrategyObject.gameObject.SetActive(true);
			}
			else if (collectSelectedTileStrategies.Any())
			{
				// The layout is a child named after the count of symbol strategies, for example
				// "3" for three strategies. It must exist and hold at least that many views, which
				// are matched to strategies by index.
				var selectedCollectionLayout = CollectSelectedTilesLayouts.Find(collectSelectedTileStrategies.Count.ToString());
				// Passing true includes inactive views, which matters because the layout is only
				// activated after the views are set up.
				var strategyViews = selectedCollectionLayout.GetComponentsInChildren<CollectStrategyView>(true);

				for (var i = 0; i < collectSelectedTileStrategies.Count; i++)
					strategyViews[i].Initialize(collectSelectedTileStrategies[i]);
				
				selectedCollectionLayout.gameObject.SetActive(true);
			}
		}

		[UsedImplicitly]
		public void OnPlayButtonClicked()
		{
			Pools.persistent.CreateEntity().IsGameJoin(true);
		}

		[UsedImplicitly]
		public void OnCloseButtonClicked()
		{
			// Destroys the entity stored by Initialize, so this relies on Initialize having run
			// first.
			Pools.scene.SafeDestroyEntity(_windowEntity);
		}

		public void Initialize(Entity creatingEntity)
		{
			_windowEntity = creatingEntity;
			
			var castleConfig = Pools.persistent.globalConfig.castleConfig;
			var roomId = ProgressUtility.GetCurrentRoomId();
			var spotId = ProgressUtility.GetCurrentSpotId();
		
			var spotProgress = ProgressUtility.GetCurrentSpotProgress();
			var spotConfigurationForUnlockProgress = castleConfig.Rooms[roomId].Spots[spotId];
			var missionConfiguration = castleConfig.GetCurrentMissionConfig();
			PrepareStrategiesViews(missionConfiguration);
			SpotTitleLabel.text = $"{IdsUtility.GetTextFromIds($"IDS_SPOT_TITLE_BRIEFING_{roomId}_{spotId}").ToUpper()}:";
			// Shows completed missions over the mission count in the spot configuration, for
			// example "2/5" when 2 of 5 are done.
			MissionsCounterLabel.text = $"{spotProgress.CompletedMissions}/{spotConfigurationForUnlockProgress.Missions.Count}";
			// The level shown is the mission's GlobalId after the localized label, for example
			// "<IDS_LEVEL text> 14".
			TitleLabel.text = $"{IdsUtility.GetTextFromIds("IDS_LEVEL")} {missionConfiguration.GlobalId}";
			
			foreach (var receiver in GetComponentsInChildren<ISpotConfigReceiver>())
				receiver.LoadSpotConfig(spotConfigurationForUnlockProgress);
			foreach (var receiver in GetComponentsInChildren<ISpotProgressReceiver>())
				receiver.LoadSpotProgress(spotProgress);
			
			creatingEntity.IsBriefingContent(true);
		}

		public void OnHide()
		{
		}

		public void OnRestore()
		{
		}
	}
}
