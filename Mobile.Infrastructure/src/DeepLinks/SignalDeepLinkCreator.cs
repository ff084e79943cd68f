/*
 * Builds signal deep links from orders and positions as a query string after
 * SignalDeepLinkParser.Prefix. It uses the parser's own parameter names and values so the parser
 * can read them back. Both paths share the symbol, order kind and direction, optional stop loss
 * and take profit, and a trailing comment; orders also add entry price and expiry. Availability
 * and readiness are fixed at construction by whether a deep link host is configured.
 */
using Core.Container.Attributes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.ViewModels.Services.Deeplink;

namespace Mobile.Infrastructure.DeepLinks
{
	/// <summary>
	/// Builds the "signal" links that SignalDeepLinkParser reads back: a position becomes a market
	/// signal, an order a pending one with its price and expiry. Available when the build has a deep
	/// link host.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ISignalDeepLinkCreator))]
	public class SignalDeepLinkCreator : ReadyStatusProviderBase, ISignalDeepLinkCreator
	{
		private readonly IDeeplinkCreator _deeplinkCreator;

		public SignalDeepLinkCreator(IDeeplinkCreator deeplinkCreator, IBuildConfiguration buildConfiguration)
		{
			_deeplinkCreator = deeplinkCreator;
			// Readiness equals availability and is not updated afterwards.
			IsAvailable = !string.IsNullOrEmpty(buildConfiguration.DeeplinkHost);
			IsReady = IsAvailable;
		}

		public bool IsAvailable { get; }

		public string CreateForOrder(IOrder order)
		{
			var parameters = CreateCommonParameters(order.SymbolName, GetOrderParameter(order.OrderType), order.TradeSide);
			// The entry price is added for every order, right after the common parameters.
			parameters.Add((SignalDeepLinkParser.PriceParameterShort, Format(order.EntryPrice)));
			AddProtections(parameters, order.StopLoss, order.TakeProfit);
			if (order.ExpireDate.HasValue)
			{
				// Uses the parser's format under invariant culture so the parser reads the same
				// date back.
				parameters.Add((SignalDeepLinkParser.ExpiryParameterShort,
					order.ExpireDate.Value.ToString(SignalDeepLinkParser.ExpiryDateFormat, CultureInfo.InvariantCulture)));
			}

			return Create(parameters, order.Comment);
		}

		public string CreateForPosition(IPositionForDeepLink position)
		{
			// A position is always written as a market signal, whatever order opened it.
			var parameters = CreateCommonParameters(position.SymbolName, SignalDeepLinkParser.MarketOrder, position.TradeSide);
			AddProtections(parameters, position.StopLoss, position.TakeProfit);
			return Create(parameters, position.Comment);
		}

		/// <summary>
		/// Fixes the order that starts every link: symbol, order kind, direction. Any TradeSide
		/// other than Sell is written as buy.
		/// </summary>
		private static List<(string Key, string Value)> CreateCommonParameters(string symbolName, string order, TradeSide tradeSide)
		{
			return new List<(string Key, string Value)>
			{
				(SignalDeepLinkParser.SymbolParameterShort, symbolName),
				(SignalDeepLinkParser.OrderParameterShort, order),
				(SignalDeepLinkParser.DirectionParameterShort,
					tradeSide == TradeSide.Sell ? SignalDeepLinkParser.DirectionSell : SignalDeepLinkParser.DirectionBuy)
			};
		}

		/// <summary>
		/// Each protection is added only when set; e.g. a stop loss of 1.05 with no take profit
		/// adds just the stop loss.
		/// </summary>
		private static void AddProtections(List<(string Key, string Value)> parameters, decimal? stopLoss, decimal? takeProfit)
		{
			if (stopLoss.HasValue)
			{
				parameters.Add((SignalDeepLinkParser.StopLossParameter, Format(stopLoss.Value)));
			}

			if (takeProfit.HasValue)
			{
				parameters.Add((SignalDeepLinkParser.TakeProfitParameter, Format(takeProfit.Value)));
			}
		}

		private string Create(List<(string Key, string Value)> parameters, string comment)
		{
			// The comment is appended last, so when present it always ends the query.
			if (!string.IsNullOrEmpty(comment))
			{
				parameters.Add((SignalDeepLinkParser.CommentParameterShort, comment));
			}

			// Keys go in as they are and only values are escaped; a null value becomes an empty
			// one, e.g. a null symbol still writes its key with nothing after the equals sign.
			var query = string.Join("&", parameters.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
			return _deeplinkCreator.CreateAbsolute(SignalDeepLinkParser.Prefix + "?" + query);
		}

		private static string GetOrderParameter(OrderType orderType)
		{
			switch (orderType)
			{
				case OrderType.Limit:
					return SignalDeepLinkParser.LimitOrder;
				case OrderType.Stop:
					return SignalDeepLinkParser.StopOrder;
				case OrderType.StopLimit:
					return SignalDeepLinkParser.StopLimitOrder;
				// Market and any order type not listed above map to a market signal.
				default:
					return SignalDeepLinkParser.MarketOrder;
			}
		}

		/// <summary>
		/// Invariant culture keeps the decimal point a dot whatever the device culture, e.g. 1.2345
		/// never becomes 1,2345.
		/// </summary>
		private static string Format(decimal value) => value.ToString(CultureInfo.InvariantCulture);
	}
}
