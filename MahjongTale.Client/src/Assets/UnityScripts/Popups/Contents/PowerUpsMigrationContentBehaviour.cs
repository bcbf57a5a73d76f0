/*
 * Window content that shows which power-ups a migration awarded. Prepare reads the single
 * persistent migration-message entity and hides each of the reshuffle, hint and bomb objects
 * missing from PowerUpsAwarded. It then destroys the message entity so the message is consumed
 * after being shown. CloseBaseWindow relies on the builder stored by Prepare, so Prepare has to
 * run first.
 */
using JetBrains.Annotations;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleLogic.Communication.Enumerations;
using SharedScripts.Utilities;
using UnityEngine;
using UnityScripts.Extensions;

namespace MahjongTaleClient.UnityScripts.Popups.Contents
{
    public class PowerUpsMigrationContentBehaviour : MonoBehaviour, IWindowContent
    {
        [SerializeField] private GameObject _reshufflePowerUp;
        [SerializeField] private GameObject _hintPowerUp;
        [SerializeField] private GameObject _bombPowerUp;

        private IWindowBuilder _builder;

        public void Prepare([NotNull] IWindowBuilder builder)
        {
            _builder = builder;
            var powerUpsMigrationMessageEntity = Pools.persistent.GetGroup(PersistentMatcher.PlayerPowerUpsMigrationMessage).GetSingleEntity();
            var powerUpsMigrationMessage = powerUpsMigrationMessageEntity.playerPowerUpsMigrationMessage;
            var powerUpsAwarded = powerUpsMigrationMessage.message.PowerUpsAwarded;
            if (!powerUpsAwarded.Contains(PowerUpType.Reshuffle))
            {
                _reshufflePowerUp.SetActive(false);
            }
            if (!powerUpsAwarded.Contains(PowerUpType.Hint))
            {
                _hintPowerUp.SetActive(false);
            }
            if (!powerUpsAwarded.Contains(PowerUpType.Bomb))
            {
                _bombPowerUp.SetActive(false);
            }

            // The message entity is removed only after its awarded list has been applied to the
            // three objects.
            Pools.persistent.SafeDestroyEntity(powerUpsMigrationMessageEntity);
        }

        public void CloseBaseWindow()
        {
            // Asks the builder to close the window and then destroys it through a cast. The
            // builder must therefore also implement IDestroyable.
            _builder.CloseWindow();
            ((IDestroyable) _builder).DestroyElement();
        }
    }
}
