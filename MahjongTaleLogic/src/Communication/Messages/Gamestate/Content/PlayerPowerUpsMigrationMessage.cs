/*
 * Pelsara message struct marked ServerMessage that carries only the list of power-up types
 * awarded.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;
using System.Collections.Generic;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/power_ups_migration/1"), ServerMessage]
    public struct PlayerPowerUpsMigrationMessage : IPelsaraMessage
    {
        public List<PowerUpType> PowerUpsAwarded;
    }
}
