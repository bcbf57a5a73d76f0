/*
 * Read-only view of a CashPackConfiguration shaped for the payments config response, plus a
 * settable affiliate id. Id and Item both return the pack's Item, and ItemInGame gives the enum
 * name as text. WasValue, IsBestValue, IsPreselect, CurrencyName and ImageURL return fixed values
 * that ignore the pack.
 */
using MahjongTaleLogic.Communication.Models.GlobalConfig;
namespace MahjongTaleLogic.Communication.Models.Pelsara
{
    public class CerebroPaymentsItemConfiguration
    {
        /// <summary>
        /// Held by reference, so later changes to the wrapped pack show through every property that
        /// reads it.
        /// </summary>
        readonly CashPackConfiguration _cashPack;
        public CerebroPaymentsItemConfiguration(CashPackConfiguration cashPack, int affiliateId)
        {
            _cashPack = cashPack;
            Affiliate = affiliateId;
        }
        public string Id => _cashPack.Item;
        public string Item => _cashPack.Item;
        public string ItemInGame => _cashPack.ItemInGame.ToString();
        public double Value => _cashPack.Value;
        public double WasValue => 0;
        public bool IsBestValue => true;
        public bool IsPreselect => true;
        public string CurrencyName => "USD";
        public int Quantity => _cashPack.Quantity;
        public string ImageURL => string.Empty;
        public int Affiliate { get; set; }
    }
}
