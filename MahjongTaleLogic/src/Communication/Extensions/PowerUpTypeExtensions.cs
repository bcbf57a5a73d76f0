/*
 * Returns true only for the Tornado, Fire and Rain power-ups, which it groups as weather; every
 * other type gives false.
 */
using MahjongTaleLogic.Communication.Enumerations;

namespace MahjongTaleLogic.Communication.Extensions
{
    public static class PowerUpTypeExtensions
    {
        public static bool IsWeather(this PowerUpType powerUp)
        {
            if (powerUp == PowerUpType.Tornado ||
                powerUp == PowerUpType.Fire ||
                powerUp == PowerUpType.Rain)
            {
                return true;
            }
            return false;
        }
    }
}
