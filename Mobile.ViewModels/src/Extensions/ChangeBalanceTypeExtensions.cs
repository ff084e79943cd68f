/*
 * Tells whether a balance change is a partner entry, meaning an introducing broker commission or
 * rebate. Every other type gives false.
 */
using Mobile.Domain.Trade;

namespace Mobile.ViewModels.Extensions
{
    public static class ChangeBalanceTypeExtensions
    {
        public static bool IsPartnerChangeBalanceType(this ChangeBalanceType changeBalanceType)
        {
            return changeBalanceType == ChangeBalanceType.IntroducingBrokerCommission ||
                   changeBalanceType == ChangeBalanceType.IntroducingBrokerRebate;
        }
    }
}
