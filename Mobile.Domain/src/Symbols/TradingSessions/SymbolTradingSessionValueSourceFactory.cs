/*
 * Makes one market-open source per symbol from a shared sessions calculator and a shared clock
 * service. The value is null until the calculator is ready, and after that it tells whether a
 * session is running for the symbol now. Each source attaches handlers to the shared services, so
 * they keep it referenced until Dispose detaches them.
 */
using Mobile.Domain.Time;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// The value is re-checked every second and on symbol and calculator changes; Invalidated is raised only
    /// when the market opened or closed.
    /// </summary>
    public class SymbolTradingSessionValueSourceFactory : ISymbolTradingSessionValueSourceFactory
    {
        private readonly ITradingSessionsCalculator _tradingSessionsCalculator;
        private readonly IActiveStateClockService _clockService;

        public SymbolTradingSessionValueSourceFactory(ITradingSessionsCalculator tradingSessionsCalculator, IActiveStateClockService clockService)
        {
            _tradingSessionsCalculator = tradingSessionsCalculator;
            _clockService = clockService;
        }

        public IValueSourcePerDependency<bool?> CreateValueSource(ISymbol symbol)
        {
            return new SymbolTradingSessionValueSource(symbol, _tradingSessionsCalculator, _clockService);
        }

        private sealed class SymbolTradingSessionValueSource : ValueSourcePerDependency<bool?>
        {
            private readonly ISymbol _symbol;
            private readonly ITradingSessionsCalculator _calculator;
            private readonly IActiveStateClockService _clockService;
            private bool? _lastValue;

            public SymbolTradingSessionValueSource(ISymbol symbol, ITradingSessionsCalculator calculator, IActiveStateClockService clockService)
            {
                _symbol = symbol;
                _calculator = calculator;
                _clockService = clockService;
                // Taken before the handlers are attached, so the first Refresh compares against a
                // real value rather than the default null.
                _lastValue = CalculateValue();
                _clockService.SecondPassed += Refresh;
                _calculator.IsReadyChanged += Refresh;
                _symbol.Updated += Refresh;
            }

            protected override bool? CalculateValue()
            {
                return _calculator.IsReady ? _calculator.IsMarketOpenNow(_symbol) : (bool?) null;
            }

            private void Refresh()
            {
                var value = CalculateValue();
                // Lifted bool? equality counts null to false as a change. So the calculator
                // becoming ready while the market is closed still invalidates.
                if (value == _lastValue)
                    return;
                _lastValue = value;
                Invalidate();
            }

            public override void Dispose()
            {
                // Only the handlers are detached, because the calculator and clock are shared and
                // outlive this source.
                _clockService.SecondPassed -= Refresh;
                _calculator.IsReadyChanged -= Refresh;
                _symbol.Updated -= Refresh;
            }
        }
    }
}
