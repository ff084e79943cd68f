/*
 * Shows a symbol's market-hours card: trading-session rows, up to three holidays within the next
 * 30 days, and the futures last-trade and expiration values. Both lists are rebuilt wholesale:
 * each reinitialize step builds fresh child view models, swaps them into the backing list,
 * disposes the old ones and wraps the new list as a UI-thread collection. A symbol change, or
 * OnUpdated, rebuilds everything. A date change, or the sessions calculator becoming ready,
 * rebuilds only holidays. The calculated fields read the backing lists, so a list must be replaced
 * before its field is refreshed.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Listeners;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Time;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.ValueStorage;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Symbols.Info;

public class SymbolOverviewMarketHoursCardViewModel : ExpandableViewModel, ISymbolOverviewMarketHoursCardViewModel, IUpdatedEventListener
{
    /// <summary>
    /// At most this many holidays are kept, taken in the calculator's order after the day window
    /// below is applied.
    /// </summary>
    private const int VisibleHolidaysCount = 3;
    private const int VisibleHolidaysIntervalInDays = 30;
    private readonly IActiveStateClockService _activeStateClockService;
    private readonly ICalculatedField<ISymbolFuturesSettingsValueViewModel> _expirationDateField;
    private readonly ICalculatedField<bool> _hasHolidaysField;
    private readonly ICalculatedField<bool> _isVisibleField;
    private readonly ICalculatedField<ISymbolFuturesSettingsValueViewModel> _lastTradeDateField;
    private readonly ISymbolContext _symbolContext;
    private readonly IFactory<ISymbol, ISymbolHoliday, ISymbolHolidayViewModel> _symbolHolidayViewModelFactory;
    private readonly IFactory<ISymbol, ISymbolTradingInterval, ISymbolTradingIntervalViewModel> _tradingIntervalViewModelFactory;
    private readonly ITradingSessionsCalculator _tradingSessionsCalculator;
    /// <summary>
    /// Both lists start empty, so the first reinitialize has something to dispose and the field
    /// lambdas never read null.
    /// </summary>
    private List<ISymbolHolidayViewModel> _holidays = new(0);
    private List<ISymbolTradingIntervalViewModel> _tradingSessions = new(0);

    public SymbolOverviewMarketHoursCardViewModel(
        ISymbolContext symbolContext,
        IValueStorageBase<bool> isExpandedStorage,
        IFactory<ISymbol, ISymbolTradingInterval, ISymbolTradingIntervalViewModel> tradingIntervalViewModelFactory,
        ISymbolFuturesSettingsViewModelFactory symbolFuturesSettingsViewModelFactory,
        IFactory<ISymbol, ISymbolHoliday, ISymbolHolidayViewModel> symbolHolidayViewModelFactory,
        IActiveStateClockService activeStateClockService,
        ITradingSessionsCalculator tradingSessionsCalculator) : base(
        isExpandedStorage)
    {
        _symbolContext = symbolContext;
        _tradingIntervalViewModelFactory = tradingIntervalViewModelFactory;
        _symbolHolidayViewModelFactory = symbolHolidayViewModelFactory;
        _activeStateClockService = activeStateClockService;
        _tradingSessionsCalculator = tradingSessionsCalculator;

        // The collections are built before the calculated fields are created, so the lists those
        // lambdas read already hold data.
        TradeSessions = ReinitializeTradeSessions();
        Holidays = ReinitializeHolidays();

        _hasHolidaysField =
            this.CreateCalculatedField(nameof(HasHolidays), () => _holidays.Any());

        // The lambda disposes the previous value before producing a new one. The null-conditional
        // covers the case where the field has no value yet. It yields null when the symbol has no
        // SymbolFuturesSettings.
        _lastTradeDateField = this.CreateCalculatedField(nameof(LastTradeDate), () =>
        {
            _lastTradeDateField?.Value?.Dispose();
            if (symbolContext.Value.FuturesSettings is not SymbolFuturesSettings settings)
                return null;
            return symbolFuturesSettingsViewModelFactory.CreateLastTradeDateTimeInMinutesViewModel(symbolContext.Value);
        });
        _expirationDateField = this.CreateCalculatedField(nameof(ExpirationDate), () =>
        {
            _expirationDateField?.Value?.Dispose();
            if (symbolContext.Value.FuturesSettings is not SymbolFuturesSettings settings)
                return null;
            return symbolFuturesSettingsViewModelFactory.CreateExpirationDateTimeInMinutesViewModel(
                symbolContext.Value);
        });

        // The card is visible only while the symbol has at least one trading interval.
        _isVisibleField = this.CreateCalculatedField(nameof(IsVisible), () => _tradingSessions.Any());
        // These three subscriptions are removed in Dispose; leaving any of them would keep
        // rebuilding lists for a disposed card.
        _symbolContext.ValueChanged += OnSymbolUpdated;
        _activeStateClockService.DateChanged += UpdateHolidays;
        _tradingSessionsCalculator.IsReadyChanged += OnTradingSessionsCalculatorIsReadyChanged;
    }

    public bool IsVisible => _isVisibleField.Value;
    public IUIThreadCollection<ISymbolTradingIntervalViewModel> TradeSessions { get; private set; }

    public ISymbolFuturesSettingsValueViewModel ExpirationDate => _expirationDateField.Value;
    public ISymbolFuturesSettingsValueViewModel LastTradeDate => _lastTradeDateField.Value;
    public IUIThreadCollection<ISymbolHolidayViewModel> Holidays { get; private set; }
    public bool HasHolidays => _hasHolidaysField.Value;

    /// <summary>
    /// An external update is handled exactly like a symbol context change.
    /// </summary>
    public void OnUpdated()
    {
        OnSymbolUpdated();
    }

    /// <summary>
    /// Transitions to not-ready are ignored; holidays are rebuilt only once the calculator can
    /// answer.
    /// </summary>
    private void OnTradingSessionsCalculatorIsReadyChanged()
    {
        if (!_tradingSessionsCalculator.IsReady)
            return;
        UpdateHolidays();
    }

    /// <summary>
    /// Holidays is replaced and announced before the field refresh, because HasHolidays reads
    /// _holidays.
    /// </summary>
    private void UpdateHolidays()
    {
        Holidays = ReinitializeHolidays();
        RaisePropertyChanged(nameof(Holidays));

        _hasHolidaysField.Refresh();
    }

    /// <summary>
    /// This is a full rebuild: sessions first, then the fields that depend on them, then holidays
    /// and HasHolidays.
    /// </summary>
    private void OnSymbolUpdated()
    {
        TradeSessions = ReinitializeTradeSessions();
        RaisePropertyChanged(nameof(TradeSessions));
        _isVisibleField.Refresh();
        _lastTradeDateField.Refresh();
        _expirationDateField.Refresh();
        Holidays = ReinitializeHolidays();
        RaisePropertyChanged(nameof(Holidays));
        _hasHolidaysField.Refresh();
    }

    private IUIThreadCollection<ISymbolTradingIntervalViewModel> ReinitializeTradeSessions()
    {
        // For example, a symbol with two trading intervals yields two new view models, while the
        // previous set is disposed below.
        var tradingSessions = _symbolContext.Value.TradingIntervals.Select(interval =>
                _tradingIntervalViewModelFactory.Create(_symbolContext.Value, interval))
            .ToList();
        // The new list is swapped in before the old one is disposed, so _tradingSessions never
        // points at disposed items.
        var oldTradingSessions = _tradingSessions;
        _tradingSessions = tradingSessions;
        oldTradingSessions.DisposeAll();
        return _tradingSessions.AsUIThreadCollection();
    }

    private IUIThreadCollection<ISymbolHolidayViewModel> ReinitializeHolidays()
    {
        var holidays =
            TryToGetHolidaysForTheNextDays()
                .Select(holiday => _symbolHolidayViewModelFactory.Create(_symbolContext.Value, holiday))
                .ToList();
        var oldHolidays = _holidays;
        _holidays = holidays;
        oldHolidays.DisposeAll();
        return _holidays.AsUIThreadCollection();
    }

    /// <summary>
    /// Returns an empty array while the calculator is not ready. For example, five holidays found
    /// within 30 days are cut to the first three, and ToArray fixes the result.
    /// </summary>
    private IEnumerable<ISymbolHoliday> TryToGetHolidaysForTheNextDays()
    {
        if (!_tradingSessionsCalculator.IsReady)
            return Array.Empty<ISymbolHoliday>();
        return _tradingSessionsCalculator
            .GetHolidaysForTheNextDays(_symbolContext.Value, VisibleHolidaysIntervalInDays)
            .Take(VisibleHolidaysCount)
            .ToArray();
    }

    /// <summary>
    /// Handlers are unsubscribed first so no event can rebuild lists mid-disposal. Then the futures
    /// values, the UI wrappers and finally the child view models in the backing lists are disposed.
    /// </summary>
    public override void Dispose()
    {
        _tradingSessionsCalculator.IsReadyChanged -= OnTradingSessionsCalculatorIsReadyChanged;
        _activeStateClockService.DateChanged -= UpdateHolidays;
        _symbolContext.ValueChanged -= OnSymbolUpdated;
        _lastTradeDateField.Value?.Dispose();
        _expirationDateField.Value?.Dispose();
        Holidays.Dispose();
        _holidays.DisposeAll();
        TradeSessions.Dispose();
        _tradingSessions.DisposeAll();
        base.Dispose();
    }
}
