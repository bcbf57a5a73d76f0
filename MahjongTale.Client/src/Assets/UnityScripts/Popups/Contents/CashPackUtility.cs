using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace SharedScripts.Utilities
{
    public static class CashPackUtility
    {
        // The bonus as a percentage of the pack's base quantity (a 100 + 20 pack gives 20).
        public static int GetBonusPercentage(CashPackConfiguration cashPack)
        {
            // A zero quantity gives 0 instead of dividing by zero.
            if (cashPack.Quantity == 0)
            {
                return 0;
            }

            // Integer division rounds down: a bonus of 7 on 30 gives 23.
            return cashPack.BonusQuantity * 100 / cashPack.Quantity;
        }
    }
}
