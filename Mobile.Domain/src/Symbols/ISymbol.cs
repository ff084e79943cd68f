/*
 * A read-only view of a trading instrument. It combines settings such as assets, size limits,
 * commissions, swaps, trading schedule and external aliases with live quote values. Changes are
 * announced in two styles, plain events and IEvent listener registration for quotes, updates and
 * readiness, so consumers can use either. Readiness and live values change over time, while most
 * settings are fixed on this interface.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Listeners;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Time;
using Mobile.Domain.Equality;

namespace Mobile.Domain.Symbols
{
	/// <summary>
	/// Read side of an instrument: its settings and its live quotes.
	/// </summary>
	public interface ISymbol : IReadyStatusProvider, Mobile.Domain.Instrumentation.IDomainObjectWithId
	{
		event Action Updated;
		event Action AskDirectionChanged;
		event Action BidDirectionChanged;
		event Action MinGuaranteedStopLossDistanceChanged;
		event Action GuaranteedStopLossScheduleIdChanged;
		event Action IsGuaranteedStopLossAllowedChanged;
		/// <summary>
		/// Unlike the other events, this one passes which quote type changed.
		/// </summary>
		event Action<QuoteType> QuotesChanged;
		event Action IsReadyChanged;
		ISymbolHoliday[] Holidays { get; }
		bool IsArchived { get; }
		SymbolFuturesSettingsBase FuturesSettings { get; }
		decimal PnlConversionFeeRate { get; }
		IEvent<IQuotesChangedListener> QuotesChangedEvent { get; }
		IEvent<IUpdatedEventListener> UpdatedEvent { get; }
		IEvent<IIsReadyChangedListener> IsReadyChangedEvent { get; }
		SymbolPersistenceId PersistenceId { get; }
		long Id { get; }
		string Name { get; }
		DigitsInfo DigitsInfo { get; }
		IAssetClass AssetClass { get; }
		ISymbolCategory Category { get; }
		decimal LotSize { get; }
		bool IsEnabled { get; }
		long? LeverageId { get; }
		string Description { get; }
		DayOfWeek? RolloverCommission3Days { get; }
		DayOfWeek? Swap3DaysRollover { get; }
		decimal SwapShort { get; }
		decimal SwapLong { get; }
		string MeasurementUnits { get; }
		decimal SortingNumber { get; }
		string SortingName { get; }
		TrendDirection BidDirection { get; }
		TrendDirection AskDirection { get; }
		/// <summary>
		/// Bid, Ask, High and Low are nullable, so readers must handle a missing price.
		/// IsAskReceived and IsBidReceived report receipt as plain flags, and ReverseAssetExchanger
		/// logs the ask flag when no ask is available.
		/// </summary>
		Quote? Bid { get; }
		Quote? Ask { get; }
		bool IsAskReceived { get; }
		bool IsBidReceived { get; }
		bool IsReady { get; }
		Quote? High { get; }
		Quote? Low { get; }
		/// <summary>Bid, ask, high and low as one object.</summary>
		ISymbolQuotes Quotes { get; }
		/// <summary>
		/// Spread and Open are nullable as well, so arithmetic on them needs a null check.
		/// </summary>
		decimal? Spread { get; }
		IVolumeConstraints VolumeConstraints { get; }
		decimal? Open { get; }
		IEnumerable<ISymbolTradingInterval> TradingIntervals { get; }
		TimeZoneInfo ScheduleTimeZone { get; }
		bool MarketIsAlwaysOpen { get; }
		decimal BaseCommission { get; }
		CommissionType CommissionType { get; }
		decimal MinCommission { get; }
		string MinCommissionAssetName { get; }
		MinCommissionType MinCommissionType { get; }
		DateTime UtcLastUpdateTime { get; }
		decimal AdministrativeCharge { get; }
		GracePeriod GracePeriod { get; }
		SwapCalculationType SwapCalculationType { get; }
		string TradingCentralAlias { get; }
		string BbspAlias { get; }
		string AutochartistAlias { get; }
		IAsset BaseAsset { get; }
		IAsset QuoteAsset { get; }
		bool IsInPopularMarkets { get; }
		bool IsShortSellingEnabled { get; }
		bool IsTradingEnabled { get; }
		TradingMode TradingMode { get; }
		SymbolDistanceType DistanceType { get; }
		decimal MinTakeProfitDistance { get; }
		decimal MinStopLossDistance { get; }
		decimal MinGuaranteedStopLossDistance { get; }
		decimal GuaranteedCharge { get; }
		/// <summary>
		/// The only member here with a setter, so the schedule id can be changed through this
		/// read-side interface; a separate event covers changes to it.
		/// </summary>
		long GuaranteedStopLossScheduleId { get; set; }
		/// <summary>
		/// There are separate constraint sets for stake, lots and units; a caller picks the one
		/// that matches how a size is expressed.
		/// </summary>
		ISizeConstraints StakeConstraints { get; }
		ISizeConstraints LotsConstraints { get; }
		ISizeConstraints UnitsConstraints { get; }
		string Tags { get; }
		string InternalAlias { get; }
		bool SubscribeForQuotes { get; }
		bool IsGuaranteedStopLossAllowed { get; }
	}
}
