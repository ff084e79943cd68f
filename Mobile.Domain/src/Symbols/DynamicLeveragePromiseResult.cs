using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols
{
    public sealed class DynamicLeveragePromiseResult : PromiseResult
    {
        public DynamicLeveragePromiseResult(IDynamicLeverage dynamicLeverage) : base(true)
        {
            DynamicLeverage = dynamicLeverage;
        }

        /// <summary>
        /// False when the symbol has no tiered leverage.
        /// </summary>
        public bool IsDynamicLeverageSupported => DynamicLeverage != null;

        public IDynamicLeverage DynamicLeverage { get; }
    }
}
