/*
 * Player profile: nickname, chosen background, avatar, tile and frame ids, session count and the
 * list of completed transaction ids.
 */
using System.Collections.Generic;
namespace MahjongTaleLogic.Communication.Models.Gamestate
{
    public class PlayerProfile
    {
        /// <summary>
        /// Sentinel value -1 kept as a named constant; nothing in this class checks it.
        /// </summary>
        public const int DISABLED_ID = -1;
        public string Nickname { get; set; }
        public int CurrentGameBackgroundId { get; set; }
        public int CurrentAvatarId { get; set; }
        public int CurrentTileBackgroundId { get; set; }
        public int CurrentTileSymbolId { get; set; }
        public int CurrentAvatarFrameId { get; set; }
        public int SessionsCount { get; set; }
        public List<string> CompletedTransactionsIds { get; set; }
    }
}
