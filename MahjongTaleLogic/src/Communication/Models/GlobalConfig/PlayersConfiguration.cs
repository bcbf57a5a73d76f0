/*
 * Player settings, holding only the number of avatars.
 */
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class PlayersConfiguration
    {
        public int AvatarsCount { get; set; }
    }
}
