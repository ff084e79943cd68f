/*
 * Immutable analytic event holding an asset string and a decimal amount; neither the amount's sign
 * nor the asset's format is checked.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class WithdrawalSentAnalyticEvent : IAnalyticEvent
    {
        public WithdrawalSentAnalyticEvent(string asset, decimal amount)
        {
            Asset = asset;
            Amount = amount;
        }

        public string Asset { get; }
        public decimal Amount { get; }
    }
}
