/*
 * Position entry line view model: the entry price plus a nullable UTC time, trade side, position
 * details, chart colors and panel context. Unlike the pending order variant, it is not an
 * IDraggableObject.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
	public interface IPositionEntryPriceViewModel : ITradeEntryPriceViewModel, INotifyPropertyChanged
	{
		DateTime? TimeInUtc { get; }
		TradeSide TradeSide { get; }
		IPositionDetailsViewModel PositionDetails { get; }
		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
		IPanelContext PanelContext { get; }
	}
}
