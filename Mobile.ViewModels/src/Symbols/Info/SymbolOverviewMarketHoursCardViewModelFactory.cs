/*
 * Creates market-hours card view models for a symbol context, passing along the five services this
 * singleton received through its constructor. Each Create builds a new view model with its own
 * DummyStorage created with true as the expansion storage. Unlike the leverage-card factory, there
 * is no overload that accepts caller-supplied storage. The caller receives a view model that
 * subscribes to the context, clock and calculator, and those subscriptions last until the view
 * model is disposed.
 */
#nullable enable
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Time;
using Mobile.ViewModels.Instrumentation.ValueStorage;

namespace Mobile.ViewModels.Symbols.Info;

/// <summary>
/// A singleton export, so the clock service and sessions calculator are shared by every card it
/// creates.
/// </summary>
[Export(InstanceKind.Singleton, typeof(ISymbolOverviewMarketHoursCardViewModelFactory))]
public sealed class SymbolOverviewMarketHoursCardViewModelFactory : ISymbolOverviewMarketHoursCardViewModelFactory
{
    private readonly IActiveStateClockService  _activeStateClockService;
    private readonly ISymbolFuturesSettingsViewModelFactory _symbolFuturesSettingsViewModelFactory;
    private readonly IFactory<ISymbol, ISymbolHoliday, ISymbolHolidayViewModel> _symbolHolidayViewModelFactory;
    private readonly IFactory<ISymbol, ISymbolTradingInterval, ISymbolTradingIntervalViewModel> _tradingIntervalViewModelFactory;
    private readonly ITradingSessionsCalculator _tradingSessionsCalculator;

    public SymbolOverviewMarketHoursCardViewModelFactory(
        ISymbolFuturesSettingsViewModelFactory symbolFuturesSettingsViewModelFactory,
        IFactory<ISymbol, ISymbolTradingInterval, ISymbolTradingIntervalViewModel> tradingIntervalViewModelFactory,
        IFactory<ISymbol, ISymbolHoliday, ISymbolHolidayViewModel> symbolHolidayViewModelFactory,
        IActiveStateClockService activeStateClockService,
        ITradingSessionsCalculator tradingSessionsCalculator)
    {
        _symbolFuturesSettingsViewModelFactory = symbolFuturesSettingsViewModelFactory;
        _tradingIntervalViewModelFactory = tradingIntervalViewModelFactory;
        _symbolHolidayViewModelFactory = symbolHolidayViewModelFactory;
        _activeStateClockService = activeStateClockService;
        _tradingSessionsCalculator = tradingSessionsCalculator;
    }

    public ISymbolOverviewMarketHoursCardViewModel Create(ISymbolContext symbolContext)
    {
        // A fresh storage is made per call, so cards never share expansion state.
        var storage = DummyStorage<bool>.Create(true);
        // Arguments follow the view model's constructor order, which differs from this factory's
        // constructor order; keep the types aligned when adding a dependency.
        return new SymbolOverviewMarketHoursCardViewModel(
            symbolContext,
            storage,
            _tradingIntervalViewModelFactory,
            _symbolFuturesSettingsViewModelFactory,
            _symbolHolidayViewModelFactory,
            _activeStateClockService,
            _tradingSessionsCalculator);
    }
}
