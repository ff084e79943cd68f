/*
 * Pending order entry line: a draggable entry price with trade side, details, panel context, chart
 * colors, a validity flag, and an order color that reuses the ProtectionColor enum.
 */
using System.ComponentModel;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public interface IPendingOrderEntryPriceViewModel : ITradeEntryPriceViewModel, INotifyPropertyChanged, IDraggableObject
	{
		TradeSide TradeSide { get; }
		IPendingOrderDetailsViewModel PendingOrderDetails { get; }
		IPanelContext PanelContext { get; }
		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
		bool IsValidOrder { get; }
		ProtectionColor OrderColor { get; }
	}
}
