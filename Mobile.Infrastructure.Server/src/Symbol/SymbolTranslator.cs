/*
 * Converts protobuf symbol messages into domain symbols. Translate delegates volume, stake, swap,
 * futures and distance values to injected translators and converts money and rate fields from
 * their server scales itself. It also resolves the schedule time zone and builds trading intervals
 * and holidays, then passes everything to the Symbol constructor. TranslateArchivedSymbol handles
 * the reduced archived message and reads only id, name, description, last update and lot size. The
 * class keeps only readonly references.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Server.Extensions;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Time;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.Infrastructure.Server.Symbols;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.TradingSessions;

namespace Mobile.Infrastructure.Server.Symbol
{
	[Export(typeof(ISymbolTranslator))]
	public sealed class SymbolTranslator : ISymbolTranslator
	{
		private static readonly ILogger _logger = Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(nameof(SymbolTranslator));

		/// <summary>
		/// Divisor for percent-of-value commission rates sent as integers. For example, a proto
		/// value of 150000 becomes 150000 / 100000 = 1.5.
		/// </summary>
		private const int PercentageMultiplier = 100_000;

		private readonly IDistanceValuesTranslator _distanceValuesTranslator;
		private readonly IStakeConstraintsTranslator _stakeConstraintsTranslator;
		private readonly ISymbolFuturesTranslator _symbolFuturesTranslator;
		private readonly ISymbolSwapTranslator _symbolSwapTranslator;
		private readonly ITimeZoneService _timeZoneService;
		private readonly IVolumeConstraintsTranslator _volumeConstraintsTranslator;

		public SymbolTranslator(IVolumeConstraintsTranslator volumeConstraintsTranslator,
		                        ISymbolSwapTranslator symbolSwapTranslator,
		                        ITimeZoneService timeZoneService,
		                        IDistanceValuesTranslator distanceValuesTranslator,
		                        ISymbolFuturesTranslator symbolFuturesTranslator,
		                        IStakeConstraintsTranslator stakeConstraintsTranslator)
		{
			_volumeConstraintsTranslator = volumeConstraintsTranslator;
			_symbolSwapTranslator = symbolSwapTranslator;
			_timeZoneService = timeZoneService;
			_distanceValuesTranslator = distanceValuesTranslator;
			_stakeConstraintsTranslator = stakeConstraintsTranslator;
			_symbolFuturesTranslator = symbolFuturesTranslator;
		}

		/// <summary>
		/// The asset class, category and both assets are resolved by the caller and passed through
		/// unchanged; only protoSymbol is read and converted here.
		/// </summary>
		public ISymbol Translate(ProtoSymbol protoSymbol, IAssetClass assetClass, ISymbolCategory symbolCategory, IAsset baseAsset, IAsset quoteAsset)
		{
			var volumeConstraints = _volumeConstraintsTranslator.Translate(protoSymbol);
			var sizeConstraints = _stakeConstraintsTranslator.Translate(protoSymbol);
			var digitsInfo = new DigitsInfo(protoSymbol.Digits, protoSymbol.PipPosition);
			var swap = _symbolSwapTranslator.Translate(protoSymbol);
			
			// Converted from cents here; VolumeConstraintsTranslator converts the same LotSize
			// field again for the volume constraints.
			var lotSize = protoSymbol.LotSize.ToMoneyFromCents();
			var commissionType = protoSymbol.CommissionType.ToCommissionType();
			// The commission type is converted first because it decides which scale applies to the
			// rate.
			var tradingCommissionRate = ToDomainByCommissionType(protoSymbol.PreciseTradingCommissionRate, commissionType);

			// The server sends the last update as Unix milliseconds.
			var lastUpdate = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoSymbol.UtcLastUpdateTimestamp);
			// An absent schedule time zone means UTC. A present one is looked up by id, and a
			// failed lookup leaves null, which is handled below.
			var symbolTimeZone = protoSymbol.ShouldSerializeScheduleTimeZone()
				? _timeZoneService.GetTimeZoneInfoById(protoSymbol.ScheduleTimeZone)
				: TimeZoneInfo.Utc;

			// An unresolved zone is logged but does not stop the translation; the symbol is still
			// built.
			if (symbolTimeZone == null)
			{
				_logger.Info($"Unable to resolve TimeZone '{protoSymbol.ScheduleTimeZone}' for symbol '{protoSymbol.Name}'");
				_logger.Error("Cannot reveal symbol timezone");
			}

			var scheduleProto = protoSymbol.Schedule;
			// With an unresolved zone the symbol gets an empty interval list. Otherwise the
			// intervals are sorted by start second and their second values are cast to int.
			var symbolTradeTimes = symbolTimeZone != null
				? scheduleProto
					.OrderBy(interval => interval.StartSecond)
					.Select(tradeTime => new SymbolTradingInterval((int)tradeTime.StartSecond, (int)tradeTime.EndSecond))
					.ToArray()
				: Array.Empty<SymbolTradingInterval>();

			// Left null when the server did not send the unified symbol id, so an absent id is
			// kept apart from zero.
			var equityMarketId = protoSymbol.ShouldSerializeUnifiedSymbolId()
				? protoSymbol.UnifiedSymbolId
				: (int?)null;

			var tradingCentralAssetId = protoSymbol.TradingCentralAlias;

			// Falls back to the symbol name when no dedicated alias is sent.
			var autochartistSymbolId = protoSymbol.ShouldSerializeAutochartistAlias() ? protoSymbol.AutochartistAlias : protoSymbol.Name;

			// An unsent PnL conversion fee rate counts as zero; a sent one is converted from the
			// server percent scale.
			var pnlConversionFeeRate = protoSymbol.ShouldSerializePnlConversionFeeRate() ? protoSymbol.PnlConversionFeeRate.ToPercentFromServerPercent() : 0;

			var holidaysProto = protoSymbol.Holiday;
			// Each holiday's time zone is looked up by its own id, with no UTC fallback like the
			// one used for the symbol zone. An EndSecond of 0 is treated as having no end second
			// and becomes null.
			var holidays = holidaysProto
				.Select(holiday => new SymbolHoliday(
									holiday.Name, 
									holiday.HolidayDate, 
									holiday.StartSecond, 
									holiday.EndSecond != 0 ? (int?) holiday.EndSecond : null,
									holiday.IsRecurring, 
									_timeZoneService.GetTimeZoneInfoById(holiday.ScheduleTimeZone))
									)
				.Cast<ISymbolHoliday>()
				.ToArray();

			// The arguments are positional, so their order must match the Symbol constructor. Here
			// the symbol time zone falls back to UTC when it could not be resolved, and the
			// leverage id becomes null when it was not sent.
			return new Mobile.Domain.Symbols.Symbol(protoSymbol.SymbolId,
			                                        protoSymbol.Name,
			                                        assetClass,
			                                        symbolCategory,
			                                        volumeConstraints,
			                                        sizeConstraints,
			                                        digitsInfo,
			                                        symbolTradeTimes,
			                                        baseAsset,
			                                        quoteAsset,
			                                        protoSymbol.Enabled,
			                                        protoSymbol.Description,
			                                        protoSymbol.SortingNumber,
			                                        protoSymbol.MeasurementUnits ?? string.Empty,
			                                        swap,
			                                        lotSize,
			                                        tradingCommissionRate,
			                                        commissionType,
			                                        protoSymbol.PreciseMinCommission.ToMoneyFromPrecise(),
			                                        protoSymbol.MinCommissionAsset,
													protoSymbol.MinCommissionType.ToMinCommissionType(),
													protoSymbol.Favorite,
			                                        protoSymbol.EnableShortSelling,
			                                        protoSymbol.Tags,
			                                        protoSymbol.InternalAlias,
			                                        lastUpdate,
			                                        protoSymbol.LpEnabled,
			                                        protoSymbol.RolloverCommission.ToMoneyFromCents(),
			                                        new GracePeriod(protoSymbol.SkipRolloverDays),
			                                        symbolTimeZone ?? TimeZoneInfo.Utc,
													protoSymbol.ShouldSerializeLeverageId() ? protoSymbol.LeverageId : (long?)null,
													protoSymbol.TradingMode.ToDomain(),
													protoSymbol.GuaranteedStopLoss,
													_distanceValuesTranslator.ToDomainByDistanceType(protoSymbol.TpDistance, protoSymbol.DistanceSetIn),
													_distanceValuesTranslator.ToDomainByDistanceType(protoSymbol.SlDistance, protoSymbol.DistanceSetIn),
													_distanceValuesTranslator.ToDomainByDistanceType(protoSymbol.GslDistance, protoSymbol.DistanceSetIn),
													_distanceValuesTranslator.ToDomainByDistanceType(protoSymbol.GslCharge, protoSymbol.DistanceSetIn),
													protoSymbol.DistanceSetIn.ToDomain(),
													protoSymbol.GslScheduleId,
													protoSymbol.SwapCalculationType.ToDomain(),
													equityMarketId,
													tradingCentralAssetId,
													autochartistSymbolId,
													false,
													pnlConversionFeeRate,
													_symbolFuturesTranslator.Translate(protoSymbol.FuturesSettings), 
													holidays,
													bbspAlias: protoSymbol.BbspAlias);
		}

		/// <summary>
		/// Archived symbols carry only identity, description, last update (Unix milliseconds) and
		/// lot size (cents); ArchivedSymbolFactory builds the domain object from these.
		/// </summary>
		public ISymbol TranslateArchivedSymbol(ProtoArchivedSymbol protoArchivedSymbol)
		{
			var id = protoArchivedSymbol.SymbolId;
			var name = protoArchivedSymbol.Name;
			var description = protoArchivedSymbol.Description;
			var lastUpdate = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoArchivedSymbol.UtcLastUpdateTimestamp);
			var lotSize = protoArchivedSymbol.LotSize.ToMoneyFromCents();

			return ArchivedSymbolFactory.CreateArchivedSymbol(id, name, description, lastUpdate, lotSize);
		}

		/// <summary>
		/// The scale depends on the commission type. Percent of value divides by PercentageMultiplier;
		/// every other type, also those that ToCommissionType gives, uses the precise-money conversion.
		/// </summary>
		private static decimal ToDomainByCommissionType(long protoValue, CommissionType commissionType)
		{
			// Widened to decimal before dividing, so the percent-of-value case keeps its fraction
			// instead of being cut by integer division.
			decimal protoDecimal = protoValue;

			switch (commissionType)
			{
				case CommissionType.TotalUsd:
				case CommissionType.PerLot:
				case CommissionType.PercentPerUnits:
				case CommissionType.Unspecified:
				case CommissionType.OpenAndClose:
				case CommissionType.OpenAndCloseIndividually:
				case CommissionType.RoundTurn:
					return protoValue.ToMoneyFromPrecise();
				case CommissionType.PercentOfValue:
					return protoDecimal / PercentageMultiplier;
				default:
					// Any enum value not listed above throws ArgumentOutOfRangeException, so an
					// unhandled type never gets a guessed scale.
					throw new ArgumentOutOfRangeException(nameof(commissionType), commissionType, null);
			}
		}
	}
}
