/*
 * Exposes a TradingCentral target's direction, target price and pivot price to trade code. Each
 * value is read live from the target context on every access. Changed is raised when the context
 * either swaps or updates its target.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider
{
    public class TradingCentralTargetTradingDataProvider : ITargetTradingDataProvider
    {
        private readonly ITargetContext<Mobile.Domain.Trading.Signals.Common.ITradingCentralTarget> _targetContext;

        public TradingCentralTargetTradingDataProvider(ITargetContext<Mobile.Domain.Trading.Signals.Common.ITradingCentralTarget> targetContext)
        {
            _targetContext = targetContext;
            _targetContext.TargetChanged += RaiseChanged;
            _targetContext.TargetUpdated += RaiseChanged;
        }   
        
        /// <summary>
        /// These values are null while the context holds no target.
        /// </summary>
        public bool? IsRising => _targetContext.Target?.IsRising;

        public decimal? TargetPrice => _targetContext.Target?.TargetPrice;

        public decimal? PivotPrice => _targetContext.Target?.Pivot;

        /// <summary>
        /// Rising maps to Buy, falling to Sell, and an unknown direction to null.
        /// </summary>
        public TradeSide? TradeSide => IsRising != null ? IsRising.Value ? Domain.Traders.TradeSide.Buy : Domain.Traders.TradeSide.Sell : null;

        public event Action? Changed;

        private void RaiseChanged() => Changed?.Raise();

        /// <summary>
        /// Detaches both context handlers; without this the context keeps the provider reachable.
        /// </summary>
        public void Dispose()
        {
            _targetContext.TargetChanged -= RaiseChanged;
            _targetContext.TargetUpdated -= RaiseChanged;
        }
    }
}
