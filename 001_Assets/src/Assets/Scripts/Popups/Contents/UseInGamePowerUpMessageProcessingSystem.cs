using System.Linq;
using Assets.Scripts.SharedScripts.Components.Gameplay.PowerUps;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using MahjongTaleClient.UnityScripts.Popups.Contents;
using MahjongTaleLogic.Communication.Enumerations;
using UnityEngine;

namespace MahjongTaleClient.SharedScripts.Systems.Game.Gameplay.PowerUps
{
    // The purchase of an in-game power-up (BuyInGamePowerUpMessage) went through: the window it was bought in closes
    // (an on-block offer knows a power-up got the player unblocked, so the mission does not fail) and the power-up's
    // button on the board is told to use it, already paid for (ForceUse).
    public static class UseInGamePowerUpMessageProcessingSystem
    {
        public static void HandleSuccessfulMessage(PowerUpType type)
        {
            foreach (var offerWindow in Object.FindObjectsOfType<PowerUpOnBlockOfferWindowBehaviour>())
            {
                offerWindow.UsedUnblockingPowerUp = true;
            }

            InGameWindowManagementSystem.CloseActiveWindow();

            var buttonEntity = Pools.scene.GetGroup(SceneMatcher.PowerUpButton).GetEntities()
                .FirstOrDefault(e => e.powerUpButton.type == type);
            if (buttonEntity != null && !buttonEntity.HasComponent(SceneComponentIds.ForceUse))
            {
                buttonEntity.AddComponent(SceneComponentIds.ForceUse, new ForceUseComponent());
            }
        }
    }
}
