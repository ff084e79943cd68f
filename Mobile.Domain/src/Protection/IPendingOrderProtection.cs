using Mobile.Domain.Promises;

namespace Mobile.Domain.Protection
{
    /// <summary>
    /// A stop loss or take profit of a pending order, as dragged on the chart.
    /// </summary>
    public interface IPendingOrderProtection : IProtection
    {
        void Scroll(double? price);

        IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice);
    }
}
