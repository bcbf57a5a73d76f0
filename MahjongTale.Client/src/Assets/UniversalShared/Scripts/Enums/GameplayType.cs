/*
 * Enum of four gameplay types, numbered explicitly from 0 to 3 in declaration order.
 */
namespace Mahjong.Shared
{
    public enum GameplayType
    {
        WeatherOffensive = 0,
        NoWeatherDefensive = 1,
        NoWeatherOffensive = 2,
        WeatherDefensive = 3
    }
}
