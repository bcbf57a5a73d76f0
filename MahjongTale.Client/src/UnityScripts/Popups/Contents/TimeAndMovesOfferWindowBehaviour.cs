/*
 * Runs the rescue popup offered when a limited-time or limited-moves mission runs out. Initialize
 * reads the recovery config (cost, extra moves, extra time), shows the blocks and texts for the
 * active limits, logs an open event and freezes the time counter. Purchase checks the connection
 * and hard currency, then sends a buy message. One second later it runs the processing system's
 * success path itself unless ReceivedServerResponse was set. AddTimeAndMoves raises the counters.
 * When the popup is destroyed, the timer is unfrozen and the mission is either failed or the
 * failing game-mode strategy entity is removed.
 */
using System;
using System.Linq;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using DG.Tweening;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using MahjongTaleClient.Strategies.GameModes;
using MahjongTaleClient.UnityScripts.Extensions;
using MahjongTaleLogic.Communication;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using SharedScripts.Enums.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace UnityScripts.Popups.Contents
{
  public class TimeAndMovesOfferWindowBehaviour : MonoBehaviour, IWindowController
  {
    #region Properties

    [SerializeField]
    private GameObject timeContent;

    [SerializeField]
    private GameObject movesContent;

    [SerializeField]
    private Text description;

    [SerializeField]
    private Text priceText;

    [SerializeField]
    private Text timeAmountText;

    [SerializeField]
    private Text movesAmountText;

    private const string NO_MORE_MOVES_DESCRIPTION = "IDS_NO_MORE_MOVES_DESCRIPTION";
    private const string NO_MORE_TIME_DESCRIPTION = "IDS_NO_MORE_TIME_DESCRIPTION";
    private const string NO_MORE_TIME_AND_MOVES_DESCRIPTION = "IDS_NO_MORE_TIME_AND_MOVES_DESCRIPTION";
    private const string OUT_OF_MOVES = "IDS_OUT_OF_MOVES";
    private const string OUT_OF_TIME = "IDS_OUT_OF_TIME";
    /// <summary>
    /// Seconds the delayed check waits before it acts on a purchase that has had no response.
    /// </summary>
    private const int MAX_SERVER_RESPONSE_TIME_SECONDS = 1;

    private bool _isLimitedTime;
    private bool _isLimitedMoves;
    private int _extraTime;
    private int _extraMoves;
    private int _cost;
    private bool _movesOrTimeAdded;
    /// <summary>
    /// The window entity given to Initialize; destroying it through CloseWindow closes this popup.
    /// </summary>
    private Entity _entity;

    /// <summary>
    /// Reset to false before each purchase request and read by the delayed check in
    /// OnPurchaseButtonClicked.
    /// </summary>
    public bool ReceivedServerResponse { get; set; }

    private bool _isWaitingForServerResponse;

    #endregion

    public void OnHide()
    {
    }

    public void OnRestore()
    {
    }

    public void Initialize(Entity creatingEntity)
    {
      _entity = creatingEntity;
      EvaluateWindowContent();
      SendOpenAnalyticsEvent();
      // Freezes the scene's time counter while the offer is open; OnDestroy clears the flag.
      Pools.scene.isFrozenTimeCounter = true;
    }

    private void EvaluateWindowContent()
    {
      var recoveryConfiguration = Pools.persistent.GetGroup(PersistentMatcher.InGameRecovery)
                                       .GetSingleEntity()
                                       .inGameRecovery.inGameRecovery;

      _cost = recoveryConfiguration.RecoveryCost;
      priceText.text = $"{_cost}";

      _extraMoves = recoveryConfiguration.RecoveryMoves;
      movesAmountText.text = $"+{_extraMoves}";

      _extraTime = recoveryConfiguration.RecoveryTime;
      // Formats seconds as minutes and seconds, so 90 shows as "+01:30" and 605 as "+10:05".
      timeAmountText.text = $"+{_extraTime/60:00}:{_extraTime%60:00}";

      var gameModeStrategies = Pools.scene.GetGroup(SceneMatcher.GameModeStrategy)
                                    .GetEntities()
                                    .Select(e => e.gameModeStrategy.GameModeStrategy)
                                    .ToList();

      // Compares exact types, so only these two strategy classes are matched and their subclasses
      // are not.
      _isLimitedTime = gameModeStrategies.Any(s => s.GetType() == typeof(LimitedTimeSingleplayerGameModeStrategy));
      timeContent.SetActive(_isLimitedTime);

      _isLimitedMoves = gameModeStrategies.Any(s => s.GetType() == typeof(LimitedMovesGameModeStrategy));
      movesContent.SetActive(_isLimitedMoves);

      var translations = Pools.persistent.translatedTexts.texts;

      description.text = translations[GetPurchaseDescriptionKey(_isLimitedTime, _isLimitedMoves)];

      SetTitle(GetTitleKey(_isLimitedTime, _isLimitedMoves));
    }

    private string GetTitleKey(bool isLimitedTime, bool isLimitedMoves)
    {
      // The "out of moves" title is used only when moves are limited and none remain. Every other
      // case, including a moves mission with moves left, gets "out of time".
      if (isLimitedMoves && Pools.scene.remainingMovesCounter.MovesLeft <= 0)
      {
        return OUT_OF_MOVES;
      }

      return OUT_OF_TIME;
    }

    /// <summary>
    /// Time limit only gives the time text, time and moves gives the combined text, and anything
    /// else, including neither, gives the moves text.
    /// </summary>
    private string GetPurchaseDescriptionKey(bool isLimitedTime, bool isLimitedMoves)
    {
      if (isLimitedTime)
      {
        return isLimitedMoves ? NO_MORE_TIME_AND_MOVES_DESCRIPTION : NO_MORE_TIME_DESCRIPTION;
      }

      return NO_MORE_MOVES_DESCRIPTION;
    }

    private void SetTitle(string upperTitleKey)
    {
      var scrollBase = GetComponentInChildren<ScrollBaseBehaviour>();
      scrollBase.SetUpperTitle(upperTitleKey);
    }

    /// <summary>
    /// Strips the key down to the item name, so "IDS_NO_MORE_TIME_AND_MOVES_DESCRIPTION" becomes
    /// "TIME_AND_MOVES".
    /// </summary>
    private string GetPurchasedItemName(bool isLimitedTime, bool isLimitedMoves)
    {
      string descriptionKey = GetPurchaseDescriptionKey(isLimitedTime, isLimitedMoves);
      return descriptionKey.Replace("IDS_NO_MORE_", string.Empty)
                           .Replace("_DESCRIPTION", string.Empty);
    }

    #region Button listeners

    public void OnPurchaseButtonClicked()
    {
      // While a request is pending, or with no connection, a click only triggers a reconnect and
      // sends nothing.
      if (_isWaitingForServerResponse || !ClientConnectionUtility.IsConnectedToServer())
      {
        ClientConnectionUtility.PerformReconnect();
        return;
      }

      var message = new BuyInGameRecoveryMessage();

      // Funds are checked before the waiting flag is set, so the shortfall offer leaves the button
      // usable for another try.
      var hardCurrency = InventoryUtility.GetResource(ResourceType.HardCurrency);
      if (hardCurrency < _cost)
      {
        ClientInventoryUtility.OfferHardCurrencyPurchase(_cost);
        return;
      }

      _isWaitingForServerResponse = true;

      ReceivedServerResponse = false;

      ClientConnectionUtility.SendMessageToServer(message);
      // If no response has arrived after the delay, the purchase is processed as successful on the
      // client side.
      DOVirtual.DelayedCall(MAX_SERVER_RESPONSE_TIME_SECONDS,
                            () =>
                            {
                              if (ReceivedServerResponse)
                              {
                                return;
                              }

                              InGameRecoveryMessageProcessingSystem.ProcessSuccessfulPurchase(this);
                            });
    }

    #endregion

    public void AddTimeAndMoves()
    {
      if (_isLimitedMoves)
      {
        // Adds the bonus to the current counter and writes it back with Replace, which swaps the
        // component on the scene entity.
        var resultingMoves = Pools.scene.remainingMovesCounter.MovesLeft + _extraMoves;
        Pools.scene.ReplaceRemainingMovesCounter(resultingMoves);
      }

      if (_isLimitedTime)
      {
        var resultingSeconds = Pools.scene.remainingTimeCounter.SecondsLeft + _extraTime;
        Pools.scene.ReplaceRemainingTimeCounter(resultingSeconds);
      }

      _movesOrTimeAdded = true;
      SendBuyAnalyticsEvent();
    }

    /// <summary>
    /// Overwrites the flag set by AddTimeAndMoves, so a caller closing after a purchase must pass
    /// true or OnDestroy fails the mission.
    /// </summary>
    public void CloseWindow(bool movesOrTimeAdded = false)
    {
      _movesOrTimeAdded = movesOrTimeAdded;
      Pools.scene.SafeDestroyEntity(_entity);
    }

    /// <summary>
    /// On destroy the timer is always unfrozen. Without added moves or time the mission is set to
    /// Failure; otherwise any failing game-mode strategy entity is removed.
    /// </summary>
    private void OnDestroy()
    {
      Pools.scene.isFrozenTimeCounter = false;

      if (!_movesOrTimeAdded)
      {
        Pools.scene.SetMissionResult(MissionResult.Failure);
        return;
      }

      Pools.scene.TryDestroySingleEntity(SceneMatcher.FailingGameModeStrategy);
    }

    private void SendOpenAnalyticsEvent()
    {
      var parameters = new AnalyticsParameters();

      string missionId = AnalyticsUtility.GetCurrentMissionId();
      parameters.Add("Mission_ID", missionId);
      parameters.Add("Type", GetAnalyticsEventType());

      Pools.persistent.CreateEntity()
           .AddAnalyticsEvent(EventName.rescue_window, EventCategory.game, parameters);
    }

    private void SendBuyAnalyticsEvent()
    {
      string itemName = GetPurchasedItemName(_isLimitedTime, _isLimitedMoves);

      var parameters = new AnalyticsParameters();

      string missionId = AnalyticsUtility.GetCurrentMissionId();
      parameters.Add("Mission_ID", missionId);
      parameters.Add("Type", GetAnalyticsEventType());
      parameters.Add("Item", itemName);
      parameters.Add("Price", _cost);

      Pools.persistent.CreateEntity()
           .AddAnalyticsEvent(EventName.rescue_buy, EventCategory.game, parameters);
    }

    private string GetAnalyticsEventType()
    {
      // Reports "NO_MORE_TIME" only when time is limited and the seconds left are at or below
      // zero; every other case reports "NO_MORE_MOVES".
      bool isOutOfTime = _isLimitedTime && Pools.scene.remainingTimeCounter.SecondsLeft <= 0f;

      if (isOutOfTime)
      {
        return NO_MORE_TIME_DESCRIPTION.Replace("_DESCRIPTION", string.Empty)
                                       .Replace("IDS_", string.Empty);
      }

      return NO_MORE_MOVES_DESCRIPTION.Replace("_DESCRIPTION", string.Empty)
                                      .Replace("IDS_", string.Empty);
    }
  }
}
