/*
 * Promotion settings, holding the first-time offer with its single double base amount multiplier.
 */
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class PromotionsConfiguration
    {
        public FirstTimeOfferPromotionConfiguration FirstTimeOffer { get; set; }
    }
    public class FirstTimeOfferPromotionConfiguration
    {
        public double BaseAmountMultiplier { get; set; }
    }
}
