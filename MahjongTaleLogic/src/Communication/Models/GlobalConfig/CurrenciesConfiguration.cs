/*
 * Caps for energy, soft currency and hard currency, and the number of seconds needed to refill one
 * energy point.
 */
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class CurrenciesConfiguration
    {
        public int EnergyPointsLimit { get; set; }
        public int SoftCurrencyLimit { get; set; }
        public int HardCurrencyLimit { get; set; }
        public int SecondsToRefillEnergyPoint { get; set; }
    }
}
