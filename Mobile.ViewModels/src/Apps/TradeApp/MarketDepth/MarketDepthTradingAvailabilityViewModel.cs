/*
 * Tracks whether a symbol's market is open and, while it is closed, when the next session starts
 * and how long remains until then. A clock listener fires every second: it updates the open flag
 * if the sessions calculator is ready, then refreshes both calculated fields. The same refresh
 * runs when the symbol changes, when its trading session value source is invalidated, when the
 * calculator's readiness changes, and when the market goes from open to closed. Dispose removes
 * the clock listener and the three event handlers, then disposes the session value source.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Time;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
  [Export(InstanceKind.Transient, typeof(IMarketDepthTradingAvailabilityViewModel))]
  public sealed class MarketDepthTradingAvailabilityViewModel : ViewModel, IMarketDepthTradingAvailabilityViewModel, Mobile.Domain.Time.ISecondPassedEventListener
  {
    private readonly IActiveStateClockService _clockService;
    private readonly ICalculatedField<DateTime?> _startTimeOfNextSession;
    private readonly ISymbol _symbol;
    private readonly ICalculatedField<TimeSpan?> _timeToNextOpenSession;
    private readonly ITradingSessionsCalculator _tradingSessionsCalculator;
    private readonly IValueSourcePerDependency<bool?> _tradingSessionValueSource;
    private readonly IUserTimeService _userTimeService;
    private bool _isTradingActive;

    public MarketDepthTradingAvailabilityViewModel(ISymbol symbol,
                                                   ISymbolTradingSessionValueSourceFactory symbolTradingSessionValueSourceFactory,
                                                   ITradingSessionsCalculator tradingSessionsCalculator,
                                                   IUserTimeService userTimeService,
                                                   IActiveStateClockService clockService)
    {
      _symbol = symbol;
      _clockService = clockService;
      _tradingSessionsCalculator = tradingSessionsCalculator;
      _userTimeService = userTimeService;

      _tradingSessionValueSource = symbolTradingSessionValueSourceFactory.CreateValueSource(_symbol);
      _tradingSessionValueSource.Invalidated += RaiseTimersPropertyChanged;
      _symbol.Updated += RaiseTimersPropertyChanged;
      _tradingSessionsCalculator.IsReadyChanged += OnTradingSessionsCalculatorIsReadyChanged;

      // Each calculated field ties a property name to the method that computes it; the Refresh
      // calls in this class make it use that method again.
      _startTimeOfNextSession = CalculatedFields.CreateCalculatedField<DateTime>(this, nameof(StartTimeOfNextSession), CalculateStartOfNextSession);
      _timeToNextOpenSession = CalculatedFields.CreateCalculatedField<TimeSpan>(this, nameof(TimeToNextOpenSession), CalculateTimeToNextOpenSession);

      // Registered after the calculated fields exist, because OnSecondPassed refreshes them.
      _clockService.SecondPassedEvent.AddListener(this);

      // Sets the starting open state. If the calculator is not ready yet, IsTradingActive stays
      // false until a later tick finds it ready.
      UpdateIsTradingActiveIfReady();
    }

    public bool IsTradingActive
    {
      get => _isTradingActive;
      private set
      {
        // OnIsTradingActiveValueChanged runs only when the value really changes, not on every
        // tick.
        if (SetProperty(ref _isTradingActive, value))
          OnIsTradingActiveValueChanged();
      }
    }

    public DateTime? StartTimeOfNextSession => _startTimeOfNextSession.Value;
    public TimeSpan? TimeToNextOpenSession => _timeToNextOpenSession.Value;

    public void OnSecondPassed()
    {
      UpdateIsTradingActiveIfReady();
      RaiseTimersPropertyChanged();
    }

    private DateTime? CalculateStartOfNextSession()
    {
      // Without a ready calculator, both fields yield null.
      if (!_tradingSessionsCalculator.IsReady)
        return default;
      DateTimeWithTimeZone timeOfNextSessionInMarketTimeZone = _tradingSessionsCalculator.GetStartTimeOfNextSession(_symbol);
      // The session start comes in the market's time zone and is converted to the user's time for
      // display.
      return _userTimeService.ConvertToUserTime(timeOfNextSessionInMarketTimeZone);
    }

    private TimeSpan? CalculateTimeToNextOpenSession()
    {
      return _tradingSessionsCalculator.IsReady ? _tradingSessionsCalculator.GetTimeTillNextSession(_symbol) : default(TimeSpan?);
    }

    private void OnTradingSessionsCalculatorIsReadyChanged()
    {
      _startTimeOfNextSession.Refresh();
      _timeToNextOpenSession.Refresh();
    }

    private void OnIsTradingActiveValueChanged()
    {
      // Only the change from open to closed gets an immediate refresh of the countdown values;
      // reopening waits for the next tick.
      if (!IsTradingActive)
      {
        _startTimeOfNextSession.Refresh();
        _timeToNextOpenSession.Refresh();
      }
    }

    private void UpdateIsTradingActiveIfReady()
    {
      if (_tradingSessionsCalculator.IsReady)
        IsTradingActive = _tradingSessionsCalculator.IsMarketOpenNow(_symbol);
    }

    private void RaiseTimersPropertyChanged()
    {
      _startTimeOfNextSession.Refresh();
      _timeToNextOpenSession.Refresh();
    }

    public void Dispose()
    {
      _clockService.SecondPassedEvent.RemoveListener(this);
      _tradingSessionValueSource.Invalidated -= RaiseTimersPropertyChanged;
      _symbol.Updated -= RaiseTimersPropertyChanged;
      _tradingSessionsCalculator.IsReadyChanged -= OnTradingSessionsCalculatorIsReadyChanged;
      _tradingSessionValueSource.Dispose();
    }
  }
}
