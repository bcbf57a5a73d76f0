/*
 * Server message with profile fields: a nickname, a first-session flag, five cosmetic ids and two
 * point totals.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/profile_updated/1"), ServerMessage]
    public struct ProfileUpdateMessage : IPelsaraMessage
    {
        public string Nickname { get; set; }
        public bool IsFirstSession { get; set; }
        public int AvatarId { get; set; }
        public int TileBackgroundId { get; set; }
        public int TileSymbolId { get; set; }
        public int GameBackgroundId { get; set; }
        public int AvatarFrameId { get; set; }
        /// <summary>
        /// Both point totals are unsigned 64-bit values, so they cannot be negative.
        /// </summary>
        public ulong ExperiencePoints { get; set; }
        public ulong RewardPoints { get; set; }
    }
}
