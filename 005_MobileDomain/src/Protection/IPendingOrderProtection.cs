using Mobile.Domain.Promises;

namespace Mobile.Domain.Protection
{
    /// <summary>
    /// A stop loss or take profit of a pending order, as dragged on the chart.
    /// </summary>
    public interface IPendingOrderProtection : IProtection
    {
        void Scroll(double? price);

        bool HasProtectionPriceChanges(double? price);

        IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice);

        /// <summary>+1 or -1: the side of the entry price on which the protection lies.</summary>
        int GetDirectionCoefficient();
    }
}
