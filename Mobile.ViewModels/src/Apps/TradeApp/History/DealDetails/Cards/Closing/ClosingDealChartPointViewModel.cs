/*
 * Holds one chart point for a closing deal: its raw price, time, trade side, and text forms of
 * price and volume. The text is formatted with the deal's symbol. An extension method turns a
 * point into a short side-plus-price label.
 */
using System;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
	public class ClosingDealChartPointViewModel : ViewModel, IClosingDealChartPointViewModel
	{
		public decimal Price { get; }
		public DateTime Time { get; }
		public string Volume { get; }
		public TradeSide TradeSide { get; set; }
		public string PriceDisplayName { get; }

		public ClosingDealChartPointViewModel(decimal price, DateTime time, decimal volume, IDeal deal, TradeSide tradeSide, ISizeFormatter sizeFormatter)
		{
			Price = price;
			// Formats the price with the symbol's digit settings, so the number of decimals
			// follows the instrument.
			PriceDisplayName = deal.Symbol.DigitsInfo.FormatPrice(price);
			Time = time;
			Volume = sizeFormatter.Format(volume, deal.Symbol);
			TradeSide = tradeSide;
		}

		/// <summary>
		/// Reads execution price, execution time and filled volume from the offset, then uses the
		/// main constructor.
		/// </summary>
		public ClosingDealChartPointViewModel(IClosingDealOffset offset, IDeal deal, TradeSide tradeSide, ISizeFormatter sizeFormatter)
			: this(offset.ExecutionPrice, offset.ExecutionTime, offset.FilledVolume, deal, tradeSide, sizeFormatter)
		{
		}
	}

	public static class ClosingDealChartPointViewModelExtensions
	{
		public static string GetProfitString(this IClosingDealChartPointViewModel point)
		{
			// A Sell point is labelled with Ask and a Buy point with Bid. Any other side value
			// throws, so TradeSide must be Buy or Sell here.
			var tradeSide = point.TradeSide switch
			{
				TradeSide.Sell => "Ask",
				TradeSide.Buy => "Bid",
				_ => throw new ArgumentOutOfRangeException()
			};
			return $"{tradeSide} {point.PriceDisplayName}";
		}
	}
}
