using System;
using Core.Tools.Extensions;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider
{
    /// <summary>
    /// Reads direction and prices from the current BBSP target; a long target trades as a buy, a short
    /// one as a sell, a neutral one not at all.
    /// </summary>
    public class BbspTargetTradingDataProvider : ITargetTradingDataProvider
    {
        private readonly ITargetContext<IBbspTarget> _targetContext;

        public BbspTargetTradingDataProvider(ITargetContext<IBbspTarget> targetContext)
        {
            _targetContext = targetContext;
            _targetContext.TargetChanged += RaiseChanged;
            _targetContext.TargetUpdated += RaiseChanged;
        }

        public bool? IsRising => _targetContext.Target?.Data?.IsRising;

        public decimal? TargetPrice => _targetContext.Target?.Data?.Target;

        public decimal? PivotPrice => _targetContext.Target?.Data?.Pivot;

        public TradeSide? TradeSide => IsRising != null ? IsRising.Value ? Domain.Traders.TradeSide.Buy : Domain.Traders.TradeSide.Sell : null;

        public event Action Changed;

        private void RaiseChanged() => Changed.Raise();

        public void Dispose()
        {
            _targetContext.TargetChanged -= RaiseChanged;
            _targetContext.TargetUpdated -= RaiseChanged;
        }
    }
}
