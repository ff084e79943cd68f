/*
 * Single shared factory that builds chart point view models for closing deals and passes its one
 * size formatter to each of them. It has two overloads. One reads price, time and volume from a
 * closing offset. The other takes them as separate values.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
	[Export(InstanceKind.Singleton, typeof(IClosingDealChartPointFactory))]
	public class ClosingDealChartPointFactory : IClosingDealChartPointFactory
	{
		private readonly ISizeFormatter _sizeFormatter;

		public ClosingDealChartPointFactory(ISizeFormatter sizeFormatter)
		{
			_sizeFormatter = sizeFormatter;
		}

		public IClosingDealChartPointViewModel Create(IClosingDealOffset offset, IDeal startingDeal, TradeSide tradeSide)
		{
			return new ClosingDealChartPointViewModel(offset, startingDeal, tradeSide, _sizeFormatter);
		}

		/// <summary>
		/// The DateTime argument becomes the point's Time, whatever its name says.
		/// </summary>
		public IClosingDealChartPointViewModel Create(decimal price, DateTime startingDeal, decimal volume, IDeal deal, TradeSide tradeSide)
		{
			return new ClosingDealChartPointViewModel(price, startingDeal, volume, deal, tradeSide, _sizeFormatter);
		}
	}
}
