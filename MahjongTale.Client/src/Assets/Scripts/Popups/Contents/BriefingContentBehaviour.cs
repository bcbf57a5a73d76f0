/*
 * Fills a briefing popup for the player's current castle spot. Prepare finds the persistent entity
 * that carries the current player, room and spot components, then uses its room and spot ids to
 * look up the spot's saved progress and configuration. It also reads the current mission
 * configuration. From these it spawns one view for each collect strategy, sets the summary and
 * title texts, and shows or hides the timer fox. Spot configuration and progress are then pushed
 * to every child component that implements the receiver interfaces. The play button only creates a
 * game-join entity in the persistent pool.
 */
using System.Linq;
using Entitas;
using JetBrains.Annotations;
using MahjongTaleClient.Extensions;
using MahjongTaleClient.UnityScripts.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityScripts.Extensions;

namespace Mahjong.Client
{
    public class BriefingContentBehaviour : MonoBehaviour, IWindowContent
    {
        [SerializeField] private Transform missionIconsParent;
        [SerializeField] private Transform TimeFoxContainer;
        [SerializeField] private Text CollectSummaryLabel;
        [SerializeField] private Text SpotTitleLabel;

        private float animationTime = 0.1f;

        public void Prepare([NotNull] IWindowBuilder builder)
        {
            var castleConfig = Pools.persistent.globalConfig.castleConfig;
            // One entity combining all three current-state components is expected here, and it has
            // to carry playerProgress as well, since the lookup below reads it without a check.
            var spotEntity = Pools.persistent.GetGroup(
                    Matcher.AllOf(
                        PersistentMatcher.CurrentPlayer,
                        PersistentMatcher.CurrentRoom,
                        PersistentMatcher.CurrentSpot))
                .GetSingleEntity();
            var roomId = spotEntity.currentRoom.roomId;
            var spotId = spotEntity.currentSpot.spotId;
            // Progress and configuration use the same room and spot ids as keys, so both
            // dictionaries need entries for the current spot.
            var spotProgress = spotEntity.playerProgress.castleProgress.Rooms[roomId].Spots[spotId];
            var spotConfig = castleConfig.Rooms[roomId].Spots[spotId];
            var missionConfiguration = castleConfig.GetCurrentMissionConfig();
            PrepareStrategiesViews(missionConfiguration);
            PrepareTimeFoxImage();
            SpotTitleLabel.text = IdsUtility.GetTextFromIds($"IDS_SPOT_TITLE_BRIEFING_{roomId}_{spotId}").ToUpper();
            // Children get the spot data only after the strategy views have been instantiated, so
            // those new views are also found by this search.
            foreach (var receiver in GetComponentsInChildren<ISpotConfigReceiver>())
                receiver.LoadSpotConfig(spotConfig);
            foreach (var receiver in GetComponentsInChildren<ISpotProgressReceiver>())
                receiver.LoadSpotProgress(spotProgress);
            // Flags the window entity so other code can tell that this popup is a briefing.
            builder.WindowEntity.IsBriefingContent(true);
        }

        /// <summary>
        /// Instantiates one CollectStrategyView under missionIconsParent for every strategy of
        /// either collect type, keeping configuration order. It then sets the summary text:
        /// collect-all wins over collect-selected, and with neither type the label keeps its
        /// previous text.
        /// </summary>
        private void PrepareStrategiesViews(MahjongTaleLogic.Communication.Models.GlobalConfig.MissionConfiguration missionConfiguration)
        {
            foreach (var strategy in missionConfiguration.Strategies)
                if (strategy.Type == MahjongTaleLogic.Communication.Enumerations.GameModeStrategyType.CollectTilesWithSymbol
                ||  strategy.Type == MahjongTaleLogic.Communication.Enumerations.GameModeStrategyType.CollectAllTiles)
                {
                    var strategyView = Instantiate(PrefabsUtility.GetPrefabs().CollectStrategyView, missionIconsParent)
                        .GetComponent<CollectStrategyView>();
                    strategyView.Initialize(strategy);
                }
            
            var collectAll = missionConfiguration.Strategies.Any(s => s.Type == MahjongTaleLogic.Communication.Enumerations.GameModeStrategyType.CollectAllTiles);
            // If the mission mixes both types, for example one CollectAllTiles and two
            // CollectTilesWithSymbol, all three icons are still spawned above, but only the
            // collect-all text is shown.
            if (collectAll)
            {
                CollectSummaryLabel.text = IdsUtility.GetTextFromIds("IDS_COLLECT_ALL_TILES");
                return;
            }
            var collectSelected = missionConfiguration.Strategies.Any(s => s.Type == MahjongTaleLogic.Communication.Enumerations.GameModeStrategyType.CollectTilesWithSymbol);
            if (collectSelected)
            {
                CollectSummaryLabel.text = IdsUtility.GetTextFromIds("IDS_COLLECT_THESE_TILES");
            }
        }

        /// <summary>
        /// Reads the mission configuration a second time instead of taking it from Prepare. A timed
        /// mission shows the fox container.
        /// </summary>
        private void PrepareTimeFoxImage()
        {
            if (Pools.persistent.globalConfig.castleConfig.GetCurrentMissionConfig().IsTimed())
            {
                TimeFoxContainer.gameObject.SetActive(true);
                // Each call that takes this branch raises the container canvas's sorting order by
                // one, relative to whatever value it currently has.
                TimeFoxContainer.GetComponent<Canvas>().sortingOrder++;
            }
            else
            {
                TimeFoxContainer.gameObject.SetActive(false);
            }
        }

        public void OnPlayButtonClicked()
        {
            Pools.persistent.CreateEntity().IsGameJoin(true);
        }
    }
}
