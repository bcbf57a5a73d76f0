using System.Linq;
using Assets.Scripts.SharedScripts.Components.Gameplay.PowerUps;
using Entitas;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using MahjongTaleClient.UnityScripts.Popups.Contents;
using MahjongTaleClient.UnityScripts.Popups.Contents.Buttons;
using MahjongTaleLogic.Communication.Enumerations;
using UnityEngine;
using UnityScripts.Popups.Contents;

namespace MahjongTaleClient.SharedScripts.Systems.Game.Gameplay.PowerUps
{
    // The server's answer to the purchase of an in-game power-up (UseInGamePowerUpMessage): the shop window or button
    // that waits for it is answered (so its one-second fallback applies nothing), a successful purchase is handled, and
    // the answer is done with.
    public class UseInGamePowerUpMessageProcessingSystem : ReactiveSystem
    {
        /// <summary>
        /// Runs for persistent entities that get a UseInGamePowerUpMessage.
        /// </summary>
        public UseInGamePowerUpMessageProcessingSystem() : base(Pools.persistent, PersistentMatcher.UseInGamePowerUpMessage)
        {
        }

        protected override void Execute(Entity entity)
        {
            var message = entity.useInGamePowerUpMessage.message;
            // Every open shop window and button is marked, not only the buyer; a failed answer
            // also stops their fallbacks.
            foreach (var window in Object.FindObjectsOfType<InGamePowerUpShopWindowBehaviour>())
            {
                window.ReceivedServerResponse = true;
            }

            foreach (var button in Object.FindObjectsOfType<BuyingUnblockingPowerUpButtonBehaviour>())
            {
                button.ReceivedServerResponse = true;
            }

            if (message.IsSuccess)
            {
                HandleSuccessfulMessage(message.Type);
            }

            // Destroyed after handling, so each answer is handled once.
            Pools.persistent.DestroyEntity(entity);
        }

        // The purchase went through: the window it was bought in closes (an on-block offer knows a power-up got the
        // player unblocked, so the mission does not fail) and the power-up's button on the board is told to use it,
        // already paid for (ForceUse).
        public static void HandleSuccessfulMessage(PowerUpType type)
        {
            foreach (var offerWindow in Object.FindObjectsOfType<PowerUpOnBlockOfferWindowBehaviour>())
            {
                offerWindow.UsedUnblockingPowerUp = true;
            }

            // Closes whichever window is active, shop or offer.
            InGameWindowManagementSystem.CloseActiveWindow();

            // Only the first button of the type is used; with none on the board nothing is forced.
            var buttonEntity = Pools.scene.GetGroup(SceneMatcher.PowerUpButton).GetEntities()
                .FirstOrDefault(e => e.powerUpButton.type == type);
            // A button already holding ForceUse is left alone, so a fallback followed by a late
            // answer does not add it twice.
            if (buttonEntity != null && !buttonEntity.HasComponent(SceneComponentIds.ForceUse))
            {
                buttonEntity.AddComponent(SceneComponentIds.ForceUse, new ForceUseComponent());
            }
        }
    }
}
