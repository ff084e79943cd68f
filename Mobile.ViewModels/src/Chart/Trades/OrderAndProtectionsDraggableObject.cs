using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.ViewModels.Chart.Trades
{
	/// <summary>
	/// Dragging a pending order moves its entry price; its protections follow the entry price, and a
	/// cancelled drag puts them back as well.
	/// </summary>
	public sealed class OrderAndProtectionsDraggableObject : IDraggableObject
	{
		private readonly IPendingOrderEntryPriceViewModel _entryPrice;
		private readonly IChartProtectionViewModel _stopLoss;
		private readonly IChartProtectionViewModel _takeProfit;

		public OrderAndProtectionsDraggableObject(IPendingOrderEntryPriceViewModel entryPrice, IChartProtectionViewModel stopLoss,
			IChartProtectionViewModel takeProfit)
		{
			_entryPrice = entryPrice;
			_stopLoss = stopLoss;
			_takeProfit = takeProfit;
		}

		public void TouchDown()
		{
			_entryPrice.TouchDown();
		}

		public void Scroll(double price)
		{
			_entryPrice.Scroll(price);
		}

		public void CancelScroll()
		{
			_entryPrice.CancelScroll();
			_stopLoss.ResetProtectionPrice();
			_takeProfit.ResetProtectionPrice();
		}

		public void TouchUp()
		{
			_entryPrice.TouchUp();
		}
	}
}
