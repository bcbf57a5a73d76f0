/*
 * Root of the global configuration. It gathers currency, asset, collection, castle, shop, player,
 * economy, client and promotion settings, plus a minimum client version. Every member starts null,
 * so each section has to be filled, for example by deserialization, before code such as
 * ProgressUtility reads it.
 */
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class MahjongTaleGlobalConfig
    {
        public CurrenciesConfiguration CurrenciesConfig { get; set; }
        public StaticAssetsConfiguration StaticAssets { get; set; }
        public CollectionsConfiguration CollectionsConfiguration { get; set; }
        public CastleConfiguration CastleConfiguration { get; set; }
        public System.Version MinimumClientVersion { get; set; }
        public ShopConfiguration ShopConfiguration { get; set; }
        public PlayersConfiguration PlayersConfiguration { get; set; }
        public EconomyConfiguration EconomyConfiguration { get; set; }
        public ClientConfig ClientConfig { get; set; }
        public PromotionsConfiguration Promotions { get; set; }
    }
}
