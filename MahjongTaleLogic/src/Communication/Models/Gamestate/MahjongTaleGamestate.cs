/*
 * Root of a player's saved game state. The current schema number, 5, is kept as a constant next to
 * a nullable stored version. Inventory, collectible resources and session metadata start as new
 * objects; profile, progress and promotions start null.
 */
namespace MahjongTaleLogic.Communication.Models.Gamestate
{
    public class MahjongTaleGamestate
    {
        public const int CurrentGamestateVersion = 5;

        public int? GamestateVersion { get; set; }
        public PlayerProfile Profile { get; set; }
        public PlayersInventory Inventory { get; set; } = new PlayersInventory();
        public GameProgress Progress { get; set; }
        public AvailablePromotions AvailablePromotions { get; set; }
        public CollectibleResources CollectibleResources { get; set; } = new CollectibleResources();
        public int GamestateId { get; set; }
        public LastSessionMetadata LastSessionMetadata { get; set; } = new LastSessionMetadata();
    }
}
