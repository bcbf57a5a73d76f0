/*
 * Integration kinds, where Unknown is -1 so Native takes 0.
 */
namespace MahjongTaleLogic.Communication.Enumerations.Affiliate
{
    public enum IntegrationType
    {
        Unknown = -1,

        Native,
    }
}
