/*
 * Buy button for a single power-up type set in the inspector. A click first checks the server
 * connection and the waiting flag, then looks up the price and compares it with the player's hard
 * currency. If the player has enough, it sends a purchase message and starts a one-second timer.
 * When no server response has been flagged by then, the timer calls the power-up message system's
 * success handler for this type.
 */
using DG.Tweening;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps;
using MahjongTaleClient.SharedScripts.Systems.Game.Gameplay.PowerUps;
using UnityEngine;

namespace MahjongTaleClient.UnityScripts.Popups.Contents.Buttons
{
    public class BuyingUnblockingPowerUpButtonBehaviour : MonoBehaviour
    {
        [SerializeField] private PowerUpType _type;
        private const int MAX_SERVER_RESPONSE_TIME_SECONDS = 1;
        private bool _isWaitingForServerResponse;

        /// <summary>
        /// Set from outside this class; the delayed callback reads it to decide whether to act.
        /// </summary>
        public bool ReceivedServerResponse { get; set; }

        public void OnClick()
        {
            if (_isWaitingForServerResponse || !ClientConnectionUtility.IsConnectedToServer())
            {
                ClientConnectionUtility.PerformReconnect();
                return;
            }

            var pricesByType = Pools.persistent.globalConfig.InGamePowerUpsPrices;
            // A type with no configured price makes the click do nothing at all.
            if (!pricesByType.ContainsKey(_type))
                return;
            var price = pricesByType[_type];
            var userGems = InventoryUtility.GetResource(ResourceType.HardCurrency);
            // For example, with a price of 30 and 20 gems, the player is offered a purchase of 30
            // instead of the message being sent.
            if (userGems < price)
            {
                ClientInventoryUtility.OfferHardCurrencyPurchase(price);
                return;
            }

            // The response flag is reset before sending so that an earlier click's response does
            // not cancel this click's timer.
            ReceivedServerResponse = false;
            _isWaitingForServerResponse = true;
            ClientConnectionUtility.SendMessageToServer(new BuyInGamePowerUpMessage {Type = _type});

            DOVirtual.DelayedCall(MAX_SERVER_RESPONSE_TIME_SECONDS,
                () =>
                {
                    if (ReceivedServerResponse)
                        return;
                    UseInGamePowerUpMessageProcessingSystem.HandleSuccessfulMessage(_type);                
                }
            );
        }
    }
}
