/*
 * Turns a /signal deep link and its query parameters into a back stack that opens the create-order
 * screen prefilled with symbol, order type, side, price, protection, expiry, trigger method and
 * comment. TryParseDeepLink reads each parameter in turn, using the short key and falling back to
 * the long key only when the short one is absent. Any failure of a required field goes into one
 * shared flag. Symbol, order type and direction are required, and price is also required for every
 * type except market; the other fields are optional and are simply left off when missing or
 * malformed. A valid market range is written into the shared market range memento as a side
 * effect, before validity is decided.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Time;
using Mobile.Domain.Time;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	public class SignalDeepLinkParser : SpecificPrefixDeepLinkParserBase
	{
		
		public const string Prefix = "signal";

		public const string SymbolParameterShort = "s";
		public const string SymbolParameterLong = "symbol";

		public const string OrderParameterShort = "o";
		public const string OrderParameterLong = "order";
		/// <summary>
		/// The order and direction switches below compare these values case-sensitively, so values
		/// such as Market or BUY count as invalid.
		/// </summary>
		public const string MarketOrder = "market";
		public const string LimitOrder = "limit";
		public const string StopOrder = "stop";
		public const string StopLimitOrder = "stop-limit";

		public const string DirectionParameterShort = "d";
		public const string DirectionParameterLong = "direction";
		public const string DirectionBuy = "buy";
		public const string DirectionSell = "sell";
        
		public const string PriceParameterShort = "p";
		public const string PriceParameterLong = "price";

		public const string StopLossParameter = "sl";
        
		public const string TakeProfitParameter = "tp";

		public const string RangeParameterShort = "r";
		public const string RangeParameterLong = "range";

		public const string ExpiryParameterShort = "e-utc";
		public const string ExpiryParameterLong = "expiry-utc";

		public const string TriggerSideParameterShort = "ts";
		public const string TriggerSideParameterLong = "trigger-side";
		public const string TriggerSideTrade = "trade";
		public const string TriggerSideOpposite = "opposite";
		public const string TriggerSideDoubleTrade = "2trade";
		public const string TriggerSideDoubleOpposite = "2opposite";

		/// <summary>
		/// Expiry must use exactly this layout and is read as UTC; for example 31-12-2030_18-45
		/// means 18:45 UTC on 31 December 2030.
		/// </summary>
		public const string ExpiryDateFormat = "dd-MM-yyyy_HH-mm";

		public const string CommentParameterShort = "c";
		public const string CommentParameterLong = "comment";

		private readonly MarketRangeViewModelMemento _createOrderMarketRangeViewModelMemento;
		/// <summary>
		/// Matches only the whole path /signal, with or without one trailing slash; /signal/x, or
		/// signal without the leading slash, fails.
		/// </summary>
		private readonly Regex _mainUriRegex = new Regex("^\\/signal\\/?$");
		private readonly IUserTimeOffsetService _userTimeOffsetService;

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SignalDeepLinkParser));

		public SignalDeepLinkParser(
			MarketRangeViewModelMemento createOrderMarketRangeViewModelMemento, IUserTimeOffsetService userTimeOffsetService)
		{
			_createOrderMarketRangeViewModelMemento = createOrderMarketRangeViewModelMemento;
			_userTimeOffsetService = userTimeOffsetService;
		}

		/// <summary>
		/// The result is null only when the path does not match, and the base Parse turns that null
		/// into an InvalidDeepLinkException.
		/// </summary>
		protected override Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection queryParameters, IPublicCancellationToken publicCancellationToken)
		{
			return Task.FromResult(TryParseDeepLink(uri, queryParameters)!);
		}

		public bool IsValidUri(string uri)
		{
			return _mainUriRegex.IsMatch(uri);
		}

		/// <summary>
		/// Example: /signal?s=EURUSD&amp;o=limit&amp;d=sell&amp;p=1.085&amp;sl=1.09 gives a limit
		/// sell at 1.085 with a 1.09 stop loss, no take profit, no expiry and the Trade trigger.
		/// When a required field fails, the result still opens the create-order screen, but only
		/// flagged as an invalid signal link and carrying no data.
		/// </summary>
		private IBackStackConfiguration? TryParseDeepLink(string uri, NameValueCollection queryParameters)
		{
			if (!_mainUriRegex.IsMatch(uri))
			{
				_logger.Info($"Wrong URI part {uri}");
				return null;
			}

			// Once set, this flag is never cleared, and parsing still runs through every remaining
			// field.
			bool hasInvalidParameters = false;
            
			// parse symbol
			string? symbol = queryParameters[SymbolParameterShort] ?? queryParameters[SymbolParameterLong];

			if (string.IsNullOrWhiteSpace(symbol))
			{
				hasInvalidParameters = true;
			}
            
			// parse order type
			CreateOrderTabKind orderType;

			string? value = queryParameters[OrderParameterShort] ?? queryParameters[OrderParameterLong];
			switch (value)
			{
				case MarketOrder:
					orderType = CreateOrderTabKind.Market;
					break;
				case LimitOrder:
					orderType = CreateOrderTabKind.Limit;
					break;
				case StopOrder:
					orderType = CreateOrderTabKind.Stop;
					break;
				case StopLimitOrder:
					orderType = CreateOrderTabKind.StopLimit;
					break;
				// A missing or unknown order type marks the link invalid. Market is assigned so
				// that the later checks treat the order as market.
				default:
					orderType = CreateOrderTabKind.Market;
					hasInvalidParameters = true;
					break;
			}
			
			// parse directions
			TradeSide tradeSide;

			value = queryParameters[DirectionParameterShort] ?? queryParameters[DirectionParameterLong];
			switch (value)
			{
				case DirectionBuy:
					tradeSide = TradeSide.Buy;
					break;
				case DirectionSell:
					tradeSide = TradeSide.Sell;
					break;
				default:
					tradeSide = TradeSide.Buy;
					hasInvalidParameters = true;
					break;
			}
			
			// parse price
			decimal? price = null;
			// Market orders take no entry price, so price stays null for them even when one is
			// given. NumberStyles.Any with the invariant culture accepts forms such as 1,085.5 or
			// 1.2e3, and negative values are rejected.
			if (orderType != CreateOrderTabKind.Market)
			{
				if (decimal.TryParse(
					    queryParameters[PriceParameterShort] ?? queryParameters[PriceParameterLong],
					    NumberStyles.Any,
					    CultureInfo.InvariantCulture,
					    out decimal priceValue) &&
				    priceValue >= 0)
				{
					price = priceValue;
				}
				else
				{
					hasInvalidParameters = true;
				}
			}
			
			// parse stop loss
			bool hasStopLoss = false;
			// Stop loss is optional: a missing, unparseable or negative value only leaves
			// hasStopLoss false and never marks the link invalid.
			decimal stopLossValue = 0;
			string stopLossString = queryParameters[StopLossParameter];
			if (stopLossString != null
			    && decimal.TryParse(
				    stopLossString,
				    NumberStyles.Any,
				    CultureInfo.InvariantCulture,
				    out stopLossValue)
			    && stopLossValue >= 0)
			{
				hasStopLoss = true;
			}

			// parse take profit
			bool hasTakeProfit = false;
			// Take profit is handled the same way as stop loss: optional, and never a cause of an
			// invalid link.
			decimal takeProfitValue = 0;
			string takeProfitString = queryParameters[TakeProfitParameter];
			if (takeProfitString != null
			    && decimal.TryParse(
				    takeProfitString,
				    NumberStyles.Any,
				    CultureInfo.InvariantCulture,
				    out takeProfitValue)
			    && takeProfitValue >= 0)
			{
				hasTakeProfit = true;
			}
			
			// parse range
			decimal stopLimitOrderRange = 0;
			string? range = queryParameters[RangeParameterShort] ?? queryParameters[RangeParameterLong];
			if (range != null
			    && decimal.TryParse(
				    range,
				    NumberStyles.Any,
				    CultureInfo.InvariantCulture,
				    out decimal rangeValue)
			    && rangeValue >= 0)
			{
				// Range is used only by market orders, as slippage in pips stored in the shared
				// memento, and by stop-limit orders, as the order range; limit and stop orders
				// ignore it. The memento changes here even if the link later proves invalid, and
				// it is left untouched when range is absent or bad.
				if (orderType == CreateOrderTabKind.Market)
				{
					_createOrderMarketRangeViewModelMemento.IsEnabled = true;
					_createOrderMarketRangeViewModelMemento.SlippageInPipsDecimal = rangeValue;
				}

				if (orderType == CreateOrderTabKind.StopLimit)
				{
					stopLimitOrderRange = rangeValue;
				}
			}
			
			// parse expiry
			bool expiryIsEnabled = false;
			DateTime expiryValue = default;
			// Expiry is read only for non-market orders; a missing or unparseable value leaves
			// expiry disabled without invalidating the link.
			if (orderType != CreateOrderTabKind.Market)
			{
				string expiryString = queryParameters[ExpiryParameterShort] ?? queryParameters[ExpiryParameterLong];
				if (expiryString != null
				    && DateTime.TryParseExact(
					    expiryString,
					    ExpiryDateFormat,
					    CultureInfo.InvariantCulture,
					    DateTimeStyles.None,
					    out DateTime expiry))
				{
					expiryIsEnabled = true;
					// The parsed time is wrapped with the UTC zone and converted into the user's
					// time by the offset service before it is stored.
					expiryValue =
						_userTimeOffsetService.ConvertToUserTime(new DateTimeWithTimeZone(expiry.ToUtcKind(), TimeZoneInfo.Utc));
				}
			}
			
			// trigger
			OrderTriggerMethod triggerMethod = OrderTriggerMethod.Trade;
			// Only stop and stop-limit orders read a trigger side; an unknown or missing value
			// keeps the Trade default, as every other order type does.
			if (orderType == CreateOrderTabKind.Stop ||
			    orderType == CreateOrderTabKind.StopLimit)
			{
				value = queryParameters[TriggerSideParameterShort] ?? queryParameters[TriggerSideParameterLong];
				triggerMethod = value switch
				{
					TriggerSideTrade => OrderTriggerMethod.Trade,
					TriggerSideOpposite => OrderTriggerMethod.OppositeTrade,
					TriggerSideDoubleTrade => OrderTriggerMethod.DoubleTrade,
					TriggerSideDoubleOpposite => OrderTriggerMethod.DoubleOppositeTrade,
					_ => triggerMethod
				};
			}
			
			// comment
			string comment = string.Empty;
			// An absent or empty comment becomes string.Empty rather than null.
			string? commentString = queryParameters[CommentParameterShort] ?? queryParameters[CommentParameterLong];
			if (!commentString.IsNullOrEmpty())
			{
				comment = commentString;
			}

			// Stop loss and take profit pass their flag together with the parsed value; the other
			// protection arguments are fixed constants here.
			if (!hasInvalidParameters)
			{
				CreateOrderViewModelParameters parameters = new()
				{
					IsSignalLink = true,
					SymbolName = symbol,
					DesiredTabKind = orderType,
					TradeSide = tradeSide,
					EntryPrice = price,
					CreateOrderData = new CreateOrderData(
						triggerMethod,
						expiryIsEnabled,
						expiryValue,
						comment,
						hasStopLoss,
						null,
						stopLossValue,
						false,
						OrderTriggerMethod.Trade,
						false,
						hasTakeProfit,
						null,
						takeProfitValue,
						stopLimitOrderRange)
				};

				return BackStackConfigurationFactory.TradeApp.Create<CreateOrderViewModel>(parameters);
			}
			else
			{
				// All parsed values are dropped and only the invalid flag is sent, so the screen
				// receives no symbol or order data.
				CreateOrderViewModelParameters parameters = new()
				{
					IsInvalidSignalLink = true,
				};

				return BackStackConfigurationFactory.TradeApp.Create<CreateOrderViewModel>(parameters);
			}
		}
	}
}
