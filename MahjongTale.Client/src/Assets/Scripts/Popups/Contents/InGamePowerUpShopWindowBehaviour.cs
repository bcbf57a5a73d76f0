/*
 * Shop window for a single in-game power-up. Initialize reads the power-up type from the creating
 * entity and fills in the price, icon, name and description. It closes the window straight away if
 * that type has no configured price. The cached price is used by the buy click, which checks the
 * connection and the waiting flag, then the player's hard currency. It then sends a purchase
 * message and starts a one-second timer that calls the success handler for this type if no
 * response has been flagged by then.
 */
using DG.Tweening;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps;
using SharedScripts.Components.GlobalConfig;
using MahjongTaleClient.SharedScripts.Systems.Game.Gameplay.PowerUps;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using UnityEngine;
using UnityEngine.UI;

namespace UnityScripts.Popups.Contents
{
    public class InGamePowerUpShopWindowBehaviour : MonoBehaviour, IWindowController
    {
        [SerializeField] private Image _powerUpIcon;
        [SerializeField] private Text _costField;
        [SerializeField] private Text _descriptionField;
        [SerializeField] private Text _nameField;
        
        private const int MAX_SERVER_RESPONSE_TIME_SECONDS = 1;
        private IWindowBuilder _windowBuilder;
        private PowerUpType _type;
        private int _price;
        private bool _isWaitingForServerResponse;

        public bool ReceivedServerResponse { get; set; }

        public void Initialize(Entity creatingEntity)
        {
            // The creating entity must carry a powerUpType component.
            _type = creatingEntity.powerUpType.type;
            RebuildContentForType();
        }

        private void RebuildContentForType()
        {
            GlobalConfigComponent globalConfig = Pools.persistent.globalConfig;
            var prices = globalConfig.InGamePowerUpsPrices;
            // Without a price the remaining fields are left unset and _price stays 0, so this
            // check has to happen before any display work.
            if (!prices.ContainsKey(_type))
            {
                InGameWindowManagementSystem.CloseActiveWindow();
                return;
            }

            _price = prices[_type];
            _costField.text = _price.ToString();
            
            // The prefab table must contain an entry for every type that has a price.
            _powerUpIcon.sprite = Pools.persistent.prefabs.PowerUpButtons[_type].PowerUpButton;

            // Text keys come from the enum name in upper case: a member named Xyz gives "IDS_XYZ"
            // and "IDS_XYZ_DESCRIPTION".
            var powerUpName = _type.ToString().ToUpper();

            _nameField.text = IdsUtility.GetTextFromIds(string.Format("IDS_{0}", powerUpName));
            _descriptionField.text = IdsUtility.GetTextFromIds(string.Format("IDS_{0}_DESCRIPTION", powerUpName));
        }

        public void OnClick()
        {
            if (_isWaitingForServerResponse || !ClientConnectionUtility.IsConnectedToServer())
            {
                ClientConnectionUtility.PerformReconnect();
                return;
            }
            
            var userGems = InventoryUtility.GetResource(ResourceType.HardCurrency);
            // Uses the price cached when the window was built, not a fresh lookup in the
            // configuration.
            if (userGems < _price)
            {
                ClientInventoryUtility.OfferHardCurrencyPurchase(_price);
                return;
            }

            // The response flag is cleared before sending so that the timer below only reacts to
            // this purchase.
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

        public void OnHide()
        {
            
        }

        public void OnRestore()
        {
            
        }
    }
}
