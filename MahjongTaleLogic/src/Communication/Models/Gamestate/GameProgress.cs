/*
 * Player progress: unsigned experience and reward point totals, plus castle progress, which starts
 * null.
 */
namespace MahjongTaleLogic.Communication.Models.Gamestate
{
    public class GameProgress
    {
        public ulong ExperiencePoints { get; set; }
        public ulong RewardPoints { get; set; }
        public CastleProgress CastleProgress { get; set; }
    }
}
