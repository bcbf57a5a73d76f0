/*
 * Rescue popup offered when the board is blocked. Initialize freezes the scene time counter and
 * closes at once if too few uncollected active tiles remain to make a match. Otherwise it shows
 * the reshuffle option only when a reshuffle would help, fills both power-up prices from the
 * global config, clears the solo-game flag and logs a rescue_window event. OnDestroy undoes the
 * freeze, sets solo game back to true, and then settles the outcome. If no unblocking power-up was
 * reported through UsedUnblockingPowerUp, the mission fails; otherwise the failing-game-mode
 * strategy entity is removed.
 */
using System.Linq;
using Entitas;
using JetBrains.Annotations;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using MahjongTaleLogic.Communication.Enumerations;
using SharedScripts.Components.GlobalConfig;
using SharedScripts.Enums.Gameplay;
using Mahjong.Shared;
using Mahjong.Client;
using UnityEngine;
using UnityScripts.Extensions;

namespace MahjongTaleClient.UnityScripts.Popups.Contents
{
    public class PowerUpOnBlockOfferWindowBehaviour : MonoBehaviour, IWindowController
    {
        [SerializeField] private GameObject _reshuffleButton;
        [SerializeField] private UnityEngine.UI.Text _reshuffleCostField;
        [SerializeField] private UnityEngine.UI.Text _bombCostField;

        private Entity _entity;

        /// <summary>
        /// Set from outside the window. OnDestroy uses it to choose between failing the mission and
        /// letting play continue.
        /// </summary>
        public bool UsedUnblockingPowerUp { get; set; }

        #region Initialization & destruction

        public void Initialize(Entity creatingEntity)
        {
            _entity = creatingEntity;
            Pools.scene.isFrozenTimeCounter = true;
            var collectingRuleEntity = Pools.scene.GetGroup(SceneMatcher.CollectingRules).GetSingleEntity();
            var collectingStrategy = collectingRuleEntity.collectingRules.collectingStrategy;
            var tiles = Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.Active, SceneMatcher.Tile)).GetEntities().Where(t => !t.isCollected);
            // Example: the strategy needs 2 tiles for a match and 1 uncollected tile is left, so
            // no power-up can unblock the board and the window closes immediately.
            if (tiles.Count() < collectingStrategy.matchesCountToCollectionConditionFullfilled)
            {
                CloseWindow();
                return;
            }
            // The button is hidden when BoardUtility says a reshuffle would not help. The same
            // check picks the analytics type string below.
            _reshuffleButton.SetActive(BoardUtility.WillReshuffleHelp());
            SetPrices();
            Pools.persistent.isSoloGame = false;
            SendAnalyticsEvent();
        }

        public void OnHide()
        {
        }

        public void OnRestore()
        {
        }

        private void SetPrices()
        {
            var globalConfigComponent = Pools.persistent.globalConfig;
            _reshuffleCostField.text = string.Format("{0}", globalConfigComponent.InGamePowerUpsPrices[PowerUpType.Reshuffle]);
            _bombCostField.text = string.Format("{0}", globalConfigComponent.InGamePowerUpsPrices[PowerUpType.Bomb]);
        }

        public void CloseWindow()
        {
            Pools.scene.SafeDestroyEntity(_entity);
        }

        private void OnDestroy()
        {
            Pools.scene.isFrozenTimeCounter = false;
            // Set to true unconditionally rather than restored from a saved value.
            Pools.persistent.isSoloGame = true;

            // Defaults to false, so closing without using a power-up ends the mission as a
            // failure.
            if (!UsedUnblockingPowerUp)
            {
                Pools.scene.SetMissionResult(MissionResult.Failure);
            }
            else
            {
                Pools.scene.TryDestroySingleEntity(SceneMatcher.FailingGameModeStrategy);
            }
        }

        #endregion

        private void SendAnalyticsEvent()
        {
            var parameters = new AnalyticsParameters();
            var missionId = AnalyticsUtility.GetCurrentMissionId();
            parameters.Add("Mission_ID", missionId);
            parameters.Add("Type", GetAnalyticsEventType());

            Pools.persistent.CreateEntity().AddAnalyticsEvent(EventName.rescue_window, EventCategory.game, parameters);
        }

        private string GetAnalyticsEventType()
        {
            return BoardUtility.WillReshuffleHelp() ? "full_block" : "block_without_reshuffle";
        }
    }
}
