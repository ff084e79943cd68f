/*
 * Combines the demo and live account-creation flags into one main-thread boolean value source that
 * is true while either creation is running. When either child raises Invalidated, this source
 * invalidates itself and then recomputes in CalculateValue by OR-ing both children. Dispose
 * detaches both handlers.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Accounts.ValueSources
{
    [Export(InstanceKind.Singleton, typeof(IIsCreatingAnyTradingAccountValueSource))]
    public class IsCreatingAnyTradingAccountValueSource : ValueSource<bool>, IIsCreatingAnyTradingAccountValueSource
    {
        readonly IIsCreatingDemoTradingAccountValueSource _isCreatingDemoTradingAccountValueSource;
        readonly IIsCreatingLiveTradingAccountValueSource _isCreatingLiveTradingAccountValueSource;
        public IsCreatingAnyTradingAccountValueSource(IIsCreatingDemoTradingAccountValueSource isCreatingDemoTradingAccountValueSource,
            IIsCreatingLiveTradingAccountValueSource isCreatingLiveTradingAccountValueSource)
            : base(ThreadKind.Main)
        {
            _isCreatingDemoTradingAccountValueSource = isCreatingDemoTradingAccountValueSource;
            _isCreatingLiveTradingAccountValueSource = isCreatingLiveTradingAccountValueSource;

            // Subscribing in the constructor keeps the combined value in step with every start,
            // success or failure reported by either child from then on.
            _isCreatingDemoTradingAccountValueSource.Invalidated += IsCreatingDemoTradingAccountValueSourceOnInvalidated;
            _isCreatingLiveTradingAccountValueSource.Invalidated += IsCreatingLiveTradingAccountValueSourceOnInvalidated;
        }
        void IsCreatingLiveTradingAccountValueSourceOnInvalidated() => Invalidate();
        void IsCreatingDemoTradingAccountValueSourceOnInvalidated() => Invalidate();
        /// <summary>
        /// Example: demo false and live true gives true; the result is false only when both
        /// children report false.
        /// </summary>
        protected override bool CalculateValue() => _isCreatingDemoTradingAccountValueSource.Value || _isCreatingLiveTradingAccountValueSource.Value;

        public void Dispose()
        {
            _isCreatingDemoTradingAccountValueSource.Invalidated -= IsCreatingDemoTradingAccountValueSourceOnInvalidated;
            _isCreatingLiveTradingAccountValueSource.Invalidated -= IsCreatingLiveTradingAccountValueSourceOnInvalidated;
        }
    }
}
