/*
 * Storefront identifiers, where Unknown is -1, GooglePlay is 0 and AppStore is 1.
 */
namespace MahjongTaleLogic.Communication.Enumerations.Affiliate
{
    public enum AffiliateType
    {
        Unknown = -1,

        GooglePlay,

        AppStore
    }
}
