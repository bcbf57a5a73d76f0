/*
 * Enum of event categories, from preloader and game_start through shop, social and ui.
 */
namespace Mahjong.Shared
{
    public enum EventCategory
    {
        preloader,
        game_start,
        game,
        shop,
        bonus,
        powers,
        crm,
        tutorial,
        debug,
        social,
        ui,
    }
}
