/*
 * Holds one tradable instrument's settings together with its live bid, ask, high, low and open
 * values, and tells subscribers when they change. The constructor sets every setting.
 * Update(ISymbol) later copies the mutable settings from a fresh instance and then raises Updated
 * and the updated listeners. Quote feeds call UpdateAsk and UpdateBid, which only store values and
 * trend, so the caller must then call RaiseQuotesChangedEvent to notify and UpdateIsReady to
 * recompute readiness from the two received flags. Quote, readiness and update notifications each
 * go out twice: first a plain .NET event, then an Event<T> listener list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Listeners;
using Mobile.Domain.Performance;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Time;
using Mobile.Domain.Extensions;
using Mobile.Domain.Equality;

namespace Mobile.Domain.Symbols
{
	[DebuggerDisplay("{Name}")]
	public sealed class Symbol : IWritableSymbol, ISymbolQuotes
	{
		/// <summary>
		/// Fixed year that every holiday start time is moved to before sorting, so the order in
		/// _holidays follows the date within the year rather than the year each holiday carries.
		/// </summary>
		private const int YearToSortHolidaysByDate = 2000;
		private readonly IAssetClass _assetClass;
		private readonly string _autochartistAlias;
		private readonly IAsset _baseAsset;
		private readonly string _bbspAlias;
		private readonly ISymbolCategory _category;
		private readonly DigitsInfo _digitsInfo;
		private readonly long _id;
		private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent = new Event<IIsReadyChangedListener>();
		private readonly bool _isInPopularMarkets;
		private readonly decimal _lotSize;
		private readonly string _measurementUnits;
		private readonly string _name;
		private readonly SymbolPersistenceId _persistenceId;
		private readonly Event<IQuotesChangedListener> _quotesChangedEvent = new Event<IQuotesChangedListener>();
		private readonly IAsset _quoteAsset;
		private readonly DayOfWeek? _rolloverCommission3Days;
		private readonly string _tradingCentralAlias;
		/// <summary>
		/// Kept as one instance for the symbol's lifetime; Update copies new values into it rather
		/// than replacing it, so holders of the VolumeConstraints reference keep the same object.
		/// </summary>
		private readonly VolumeConstraints _volumeConstraints;
		private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();
		/// <summary>
		/// Backs the public Updated event; Update raises it before notifying the _updatedEvent
		/// listeners.
		/// </summary>
		private readonly EventWithPerformanceAssert _updatedEventWithPerformanceAssert =
			new EventWithPerformanceAssert("SymbolModel.Updated");
		private decimal _administrativeCharge;
		/// <summary>
		/// Null until the first UpdateAsk, and null again after SetQuotesUnsubscribed; _bid below
		/// follows the same rule with UpdateBid.
		/// </summary>
		private Quote? _ask;
		private TrendDirection _askDirection = TrendDirection.Same;
		private decimal _baseCommission;
		private Quote? _bid;
		private TrendDirection _bidDirection = TrendDirection.Same;
		private CommissionType _commissionType;
		private string _description;
		private SymbolDistanceType _distanceType;
		private GracePeriod _gracePeriod;
		private decimal _guaranteedCharge;
		private bool _guaranteedStopLoss;
		private long _guaranteedStopLossScheduleId;
		private Quote? _high;
		private ISymbolHoliday[] _holidays;
		private string _internalAlias;
		private bool _isArchived;
		/// <summary>
		/// These two flags are set by UpdateAsk and UpdateBid and cleared only by
		/// SetQuotesUnsubscribed; UpdateIsReady needs both to be true.
		/// </summary>
		private bool _isAskReceived;
		private bool _isBidReceived;
		private bool _isEnabled;
		private bool _isReady;
		private bool _isShortSellingEnabled;
		private long? _leverageId;
		private ISizeConstraints _lotsConstraints;
		private Quote? _low;
		/// <summary>
		/// True exactly when the trading interval sequence is empty; it is recomputed whenever
		/// _tradingIntervals is replaced.
		/// </summary>
		private bool _marketIsAlwaysOpen;
		private decimal _minCommission;
		private string _minCommissionAsset;
		private MinCommissionType _minCommissionType;
		private decimal _minGuaranteedStopLossDistance;
		private decimal _minStopLossDistance;
		private decimal _minTakeProfitDistance;
		private decimal? _open;
		private TimeZoneInfo _scheduleTimeZone;
		private decimal _sortingNumber;
		private decimal? _spread;
		private ISizeConstraints _stakeConstraints;
		private bool _subscribeForQuotes;
		private DayOfWeek? _swap3DaysRollover;
		private SwapCalculationType _swapCalculationType;
		private decimal _swapLong;
		private decimal _swapShort;
		private SymbolFuturesSettingsBase _symbolFuturesSettings;
		private string _tags;
		private IEnumerable<ISymbolTradingInterval> _tradingIntervals;
		private TradingMode _tradingMode;
		private ISizeConstraints _unitsConstraints;
		private DateTime _utcLastUpdateTime;

		/// <summary>
		/// Copies each argument into its field. The swap value is split into four fields, and
		/// unifiedId is used only to build the persistence id. Readonly fields such as name,
		/// assets, digits, lot size and aliases keep these values for the life of the symbol,
		/// because Update does not touch them.
		/// </summary>
		public Symbol(
			long id,
			string name,
			IAssetClass assetClass,
			ISymbolCategory symbolCategory,
			VolumeConstraints volumeConstraints,
			ISizeConstraints stakeConstraints,
			DigitsInfo digitsInfo,
			IEnumerable<SymbolTradingInterval> tradingIntervals,
			IAsset baseAsset,
			IAsset quoteAsset,
			bool isEnabled,
			string description,
			decimal sortingNumber,
			string measurementUnits,
			SymbolSwap swap,
			decimal lotSize,
			decimal baseCommission,
			CommissionType commissionType,
			decimal minCommission,
			string minCommissionAsset,
			MinCommissionType minCommissionType,
			bool isInPopularMarkets,
			bool isShortSellingEnabled,
			string tags,
			string internalAlias,
			DateTime utcLastUpdateTime,
			bool subscribeForQuotes,
			decimal administrativeCharge,
			GracePeriod gracePeriod,
			TimeZoneInfo scheduleTimeZone,
			long? leverageId,
			TradingMode tradingMode,
			bool isGuaranteedStopLossAllowed,
			decimal minTakeProfitDistance,
			decimal minStopLossDistance,
			decimal minGuaranteedStopLossDistance,
			decimal guaranteedCharge,
			SymbolDistanceType distanceType,
			long guaranteedStopLossScheduleId,
			SwapCalculationType swapCalculationType,
			int? unifiedId,
			string tradingCentralAlias,
			string autochartistAlias,
			bool isArchived,
			decimal pnlConversionFeeRate,
			SymbolFuturesSettingsBase symbolFuturesBase,
			ISymbolHoliday[] holidays,
			string bbspAlias)
		{
			_baseCommission = baseCommission;
			_commissionType = commissionType;
			_minCommission = minCommission;
			_minCommissionAsset = minCommissionAsset;
			_minCommissionType = minCommissionType;
			_category = symbolCategory;
			_isInPopularMarkets = isInPopularMarkets;
			_id = id;
			_name = name;
			_persistenceId = new SymbolPersistenceId(name, unifiedId);
			_digitsInfo = digitsInfo;
			_baseAsset = baseAsset;
			_quoteAsset = quoteAsset;
			_isEnabled = isEnabled;
			_description = description;
			_rolloverCommission3Days = swap.RolloverCommission3Days;
			_swap3DaysRollover = swap.ThreeDaysRollover;
			_swapShort = swap.Short;
			_swapLong = swap.Long;
			_sortingNumber = sortingNumber;
			_volumeConstraints = volumeConstraints;
			// The lots and units views are derived once here and rebuilt only in
			// UpdateVolumeConstraints.
			_lotsConstraints = volumeConstraints.ToLotsConstraints();
			_unitsConstraints = volumeConstraints.ToUnitsConstraints();
			_stakeConstraints = stakeConstraints;
			_assetClass = assetClass;
			_measurementUnits = measurementUnits;
			_lotSize = lotSize;
			_isShortSellingEnabled = isShortSellingEnabled;
			_tags = tags;
			_internalAlias = internalAlias;
			_utcLastUpdateTime = utcLastUpdateTime;
			_subscribeForQuotes = subscribeForQuotes;
			_administrativeCharge = administrativeCharge;
			_gracePeriod = gracePeriod;
			_leverageId = leverageId;
			_scheduleTimeZone = scheduleTimeZone;
			_tradingIntervals = tradingIntervals;
			// Reads through the TradingIntervals property, so it must follow the assignment above;
			// for example, zero intervals gives MarketIsAlwaysOpen = true.
			_marketIsAlwaysOpen = !TradingIntervals.Any();
			_minTakeProfitDistance = minTakeProfitDistance;
			_minStopLossDistance = minStopLossDistance;
			_minGuaranteedStopLossDistance = minGuaranteedStopLossDistance;
			_guaranteedCharge = guaranteedCharge;
			_tradingMode = tradingMode;
			_guaranteedStopLoss = isGuaranteedStopLossAllowed;
			_distanceType = distanceType;
			_guaranteedStopLossScheduleId = guaranteedStopLossScheduleId;
			_swapCalculationType = swapCalculationType;
			_tradingCentralAlias = tradingCentralAlias;
			_autochartistAlias = autochartistAlias;
			_isArchived = isArchived;
			PnlConversionFeeRate = pnlConversionFeeRate;
			_symbolFuturesSettings = symbolFuturesBase;
			_bbspAlias = bbspAlias;
			// OrderBy throws on a null holidays array, so callers must pass an array, even an
			// empty one.
			_holidays = holidays.OrderBy(holiday => holiday.StartTime.MoveToYear(YearToSortHolidaysByDate)).ToArray();
			// A zero lot size is only logged; the symbol is still built with it.
			if (lotSize == 0) {
				_logger.Info("CTXM-13528: lot size is 0, symbol name: " + name);
			}
		}

		public ISymbolHoliday[] Holidays => _holidays;

		/// <summary>
		/// Subscriptions are stored on the wrapper's event, which Update raises once all fields are
		/// copied.
		/// </summary>
		public event Action Updated
		{
			add { _updatedEventWithPerformanceAssert.Event += value; }
			remove { _updatedEventWithPerformanceAssert.Event -= value; }
		}

		public bool IsArchived => _isArchived;

		public SymbolFuturesSettingsBase FuturesSettings => _symbolFuturesSettings;

		/// <summary>
		/// Set in the constructor and refreshed by Update; no change event is raised for it.
		/// </summary>
		public decimal PnlConversionFeeRate { get; private set; }
		public IEvent<IQuotesChangedListener> QuotesChangedEvent => _quotesChangedEvent;

		public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

		public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

		/// <summary>
		/// The direction events are raised only from the private setters below, and only on an
		/// actual change.
		/// </summary>
		public event Action AskDirectionChanged;
		public event Action BidDirectionChanged;
		public event Action MinGuaranteedStopLossDistanceChanged;
		public event Action GuaranteedStopLossScheduleIdChanged;
		public event Action IsGuaranteedStopLossAllowedChanged;
		public event Action<QuoteType> QuotesChanged;
		public event Action IsReadyChanged;
		public event Action Ready;
		public event Action NotReady;

		public SymbolPersistenceId PersistenceId => _persistenceId;

		public long Id => _id;

		public string Name => _name;

		public DigitsInfo DigitsInfo => _digitsInfo;

		public IAssetClass AssetClass => _assetClass;

		public ISymbolCategory Category => _category;

		public decimal LotSize => _lotSize;

		public bool IsEnabled => _isEnabled;

		public long? LeverageId => _leverageId;

		public string Description => _description;

		public DayOfWeek? RolloverCommission3Days => _rolloverCommission3Days;

		public DayOfWeek? Swap3DaysRollover => _swap3DaysRollover;

		public decimal SwapShort => _swapShort;

		public decimal SwapLong => _swapLong;

		public string MeasurementUnits => _measurementUnits;

		public decimal SortingNumber => _sortingNumber;

		public string SortingName => Name;

		public TrendDirection BidDirection
		{
			get => _bidDirection;
			// Raises only on a real change: two Up ticks in a row fire AskDirectionChanged once.
			private set
			{
				if (_bidDirection == value) return;
				_bidDirection = value;
				BidDirectionChanged.Raise();
			}
		}

		public TrendDirection AskDirection
		{
			get => _askDirection;
			private set
			{
				if (_askDirection == value) return;
				_askDirection = value;
				AskDirectionChanged.Raise();
			}
		}

		public Quote? Bid => _bid;

		public Quote? Ask => _ask;

		public bool IsAskReceived => _isAskReceived;

		public bool IsBidReceived => _isBidReceived;

		public bool IsReady
		{
			get => _isReady;
			// Changed only through UpdateIsReady; assigning the current value raises nothing.
			private set
			{
				if (_isReady == value) return;
				_isReady = value;
				RaiseIsReadyChanged();
			}
		}

		public Quote? High => _high;

		public Quote? Low => _low;

		/// <summary>
		/// The ISymbolQuotes view is this same object, not a copy.
		/// </summary>
		public ISymbolQuotes Quotes => this;

		public decimal? Spread => _spread;

		public IVolumeConstraints VolumeConstraints => _volumeConstraints;

		public decimal? Open => _open;

		public IEnumerable<ISymbolTradingInterval> TradingIntervals => _tradingIntervals;

		public TimeZoneInfo ScheduleTimeZone => _scheduleTimeZone;

		public bool MarketIsAlwaysOpen => _marketIsAlwaysOpen;

		public decimal BaseCommission => _baseCommission;

		public CommissionType CommissionType => _commissionType;

		public decimal MinCommission => _minCommission;

		public string MinCommissionAssetName => _minCommissionAsset;

		public MinCommissionType MinCommissionType => _minCommissionType;

		public DateTime UtcLastUpdateTime => _utcLastUpdateTime;

		public decimal AdministrativeCharge => _administrativeCharge;

		public GracePeriod GracePeriod => _gracePeriod;

		public SwapCalculationType SwapCalculationType => _swapCalculationType;

		public string TradingCentralAlias => _tradingCentralAlias;

		public string BbspAlias => _bbspAlias;

		public string AutochartistAlias => _autochartistAlias;

		public IAsset BaseAsset => _baseAsset;

		public IAsset QuoteAsset => _quoteAsset;

		public bool IsInPopularMarkets => _isInPopularMarkets;

		public bool IsShortSellingEnabled => _isShortSellingEnabled;

		/// <summary>
		/// Only FullAccess counts; every other TradingMode value gives false.
		/// </summary>
		public bool IsTradingEnabled => TradingMode == TradingMode.FullAccess;

		public TradingMode TradingMode => _tradingMode;

		public SymbolDistanceType DistanceType => _distanceType;

		public decimal MinTakeProfitDistance => _minTakeProfitDistance;

		public decimal MinStopLossDistance => _minStopLossDistance;

		public decimal MinGuaranteedStopLossDistance
		{
			get => _minGuaranteedStopLossDistance;
			private set
			{
				if (_minGuaranteedStopLossDistance == value) return;
				_minGuaranteedStopLossDistance = value;
				MinGuaranteedStopLossDistanceChanged.Raise();
			}
		}

		public decimal GuaranteedCharge => _guaranteedCharge;

		public long GuaranteedStopLossScheduleId
		{
			get => _guaranteedStopLossScheduleId;
			// Public, unlike the other guarded setters, but it still raises only when the id
			// differs.
			set
			{
				if (_guaranteedStopLossScheduleId == value) return;
				_guaranteedStopLossScheduleId = value;
				GuaranteedStopLossScheduleIdChanged.Raise();
			}
		}

		public ISizeConstraints StakeConstraints => _stakeConstraints;

		public ISizeConstraints LotsConstraints => _lotsConstraints;

		public ISizeConstraints UnitsConstraints => _unitsConstraints;

		public string Tags => _tags;

		public string InternalAlias => _internalAlias;

		public bool SubscribeForQuotes => _subscribeForQuotes;

		public bool IsGuaranteedStopLossAllowed
		{
			get => _guaranteedStopLoss;
			private set
			{
				if (_guaranteedStopLoss == value) return;
				_guaranteedStopLoss = value;
				IsGuaranteedStopLossAllowedChanged.Raise();
			}
		}

		/// <summary>
		/// Refreshes settings from newSymbol in a fixed order. Most fields are assigned directly
		/// and raise nothing. IsGuaranteedStopLossAllowed, MinGuaranteedStopLossDistance and
		/// GuaranteedStopLossScheduleId go through their setters, so their change events fire
		/// partway through, before later fields such as _distanceType are copied. Readonly identity
		/// fields such as id, name, category, assets, digits, lot size, aliases and the rollover
		/// commission day stay as constructed.
		/// </summary>
		public void Update(ISymbol newSymbol)
		{
			_isEnabled = newSymbol.IsEnabled;
			_description = newSymbol.Description;
			_sortingNumber = newSymbol.SortingNumber;
			_swapLong = newSymbol.SwapLong;
			_swapShort = newSymbol.SwapShort;
			_swap3DaysRollover = newSymbol.Swap3DaysRollover;
			_baseCommission = newSymbol.BaseCommission;
			_commissionType = newSymbol.CommissionType;
			_minCommission = newSymbol.MinCommission;
			_minCommissionAsset = newSymbol.MinCommissionAssetName;
			_minCommissionType = newSymbol.MinCommissionType;
			_isShortSellingEnabled = newSymbol.IsShortSellingEnabled;
			_tags = newSymbol.Tags;
			_internalAlias = newSymbol.InternalAlias;
			_utcLastUpdateTime = newSymbol.UtcLastUpdateTime;
			_subscribeForQuotes = newSymbol.SubscribeForQuotes;
			_administrativeCharge = newSymbol.AdministrativeCharge;
			_gracePeriod = newSymbol.GracePeriod;
			_leverageId = newSymbol.LeverageId;
			_tradingMode = newSymbol.TradingMode;
			_scheduleTimeZone = newSymbol.ScheduleTimeZone;
			_tradingIntervals = newSymbol.TradingIntervals;
			// Same derivation as in the constructor, recomputed after the intervals are replaced.
			_marketIsAlwaysOpen = !TradingIntervals.Any();
			IsGuaranteedStopLossAllowed = newSymbol.IsGuaranteedStopLossAllowed;
			_isArchived = newSymbol.IsArchived;
			PnlConversionFeeRate = newSymbol.PnlConversionFeeRate;
			// Null constraints from newSymbol leave the current volume and stake constraints in
			// place.
			UpdateVolumeConstraints(newSymbol.VolumeConstraints);
			UpdateStakeConstraints(newSymbol.StakeConstraints);
			_minStopLossDistance = newSymbol.MinStopLossDistance;
			_minTakeProfitDistance = newSymbol.MinTakeProfitDistance;
			MinGuaranteedStopLossDistance = newSymbol.MinGuaranteedStopLossDistance;
			_guaranteedCharge = newSymbol.GuaranteedCharge;
			_distanceType = newSymbol.DistanceType;
			GuaranteedStopLossScheduleId = newSymbol.GuaranteedStopLossScheduleId;
			_swapCalculationType = newSymbol.SwapCalculationType;
			_symbolFuturesSettings = newSymbol.FuturesSettings;
			// Stored as given, without the constructor's sort; a Symbol source already holds an
			// array sorted by its own constructor.
			_holidays = newSymbol.Holidays;

			// Raised only after every field is copied, so handlers see the complete new state.
			_updatedEventWithPerformanceAssert.Raise();
			_updatedEvent.ForEachListener(l => l.OnUpdated());
		}

		/// <summary>
		/// Clears both quotes and both received flags, then reports both sides as changed. IsReady
		/// is not recomputed here and keeps its value until UpdateIsReady runs.
		/// </summary>
		public void SetQuotesUnsubscribed()
		{
			_isBidReceived = false;
			_isAskReceived = false;
			_ask = null;
			_bid = null;
			RaiseQuotesChangedEvent(new QuoteChangedFlags
			{
				WasAskChanged = true,
				WasBidChanged = true
			});
		}

		/// <summary>
		/// A null argument keeps the previous stake constraints.
		/// </summary>
		private void UpdateStakeConstraints(ISizeConstraints stakeConstraints)
		{
			if (stakeConstraints != null)
			{
				_stakeConstraints = stakeConstraints;
			}
		}

		/// <summary>
		/// Updates the shared _volumeConstraints instance in place, then rebuilds the lots and
		/// units views from the incoming constraints.
		/// </summary>
		private void UpdateVolumeConstraints(IVolumeConstraints volumeConstraints)
		{
			if (volumeConstraints == null)
			{
				return;
			}
			_volumeConstraints.Update(volumeConstraints);

			_lotsConstraints = volumeConstraints.ToLotsConstraints();
			_unitsConstraints = volumeConstraints.ToUnitsConstraints();
		}

		/// <summary>
		/// Ready or NotReady fires first, then IsReadyChanged, then the listeners, which receive
		/// this symbol as sender.
		/// </summary>
		private void RaiseIsReadyChanged()
		{
			(IsReady ? Ready : NotReady).Raise();
			IsReadyChanged.Raise();
			_isReadyChangedEvent.ForEachListener(listener => listener.OnIsReadyChanged(this));
		}

		/// <summary>
		/// Detaches the quote and readiness listener lists.
		/// </summary>
		public void Dispose()
		{
			_quotesChangedEvent.ClearListeners();
			_isReadyChangedEvent.ClearListeners();
		}

		/// <summary>
		/// Plain subscribers get only the QuoteType summarised from the flags. Listeners get the
		/// sender and the full flags, for example to tell an ask-only change from a bid-only one.
		/// </summary>
		public void RaiseQuotesChangedEvent(IQuoteChangedFlags quoteChangedFlags)
		{
			var quoteType = quoteChangedFlags.ToQuoteType();
			QuotesChanged.Raise(quoteType);
			_quotesChangedEvent.ForEachListener(listener => listener.OnQuotesChanged(this, quoteChangedFlags));
		}

		/// <summary>
		/// Stores the ask without notifying quote listeners; the caller raises
		/// RaiseQuotesChangedEvent and calls UpdateIsReady afterwards. Only AskDirectionChanged may
		/// fire here, when the trend differs.
		/// </summary>
		public void UpdateAsk(Quote newValue, TrendDirection trendDirection)
		{
			_ask = newValue;
			AskDirection = trendDirection;
			_isAskReceived = true;
		}

		/// <summary>
		/// Same contract as UpdateAsk for the bid side.
		/// </summary>
		public void UpdateBid(Quote newValue, TrendDirection trendDirection)
		{
			_bid = newValue;
			BidDirection = trendDirection;
			_isBidReceived = true;
		}

		/// <summary>
		/// Open stays a raw decimal, unlike High and Low, which are converted to Quote using the
		/// symbol's DigitsInfo.
		/// </summary>
		public void UpdateOpen(decimal newValue)
		{
			_open = newValue;
		}

		public void UpdateHigh(decimal newValue)
		{
			_high = newValue.ToQuote(DigitsInfo);
		}

		public void UpdateLow(decimal newValue)
		{
			_low = newValue.ToQuote(DigitsInfo);
		}

		/// <summary>
		/// Ready only once both sides have arrived; for example, a received bid with no ask yet
		/// leaves IsReady false.
		/// </summary>
		public void UpdateIsReady()
		{
			IsReady = IsBidReceived && IsAskReceived;
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("Symbol");
	}
}
