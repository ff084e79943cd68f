/*
 * Describes a chart protection line that is at once a view model, a bounded object and a draggable
 * object. It exposes the entry price, a nullable protection price, a direction coefficient,
 * details, state, colors and a protection color. It is changed through SetDirtyPrice,
 * SetIsSelected and ResetProtectionPrice.
 */
using Mobile.Domain.Protection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartProtectionViewModel : IViewModel, IBoundsViewModel, IDraggableObject
	{
		IPanelContext PanelContext { get; }
		double EntryPrice { get; }
		double? ProtectionPrice { get; }
		int DirectionCoefficient { get; }
		IProtectionDetailsViewModel ProtectionDetails { get; }
		ProtectionViewModelState State { get; }
		IChartColorsForUIThreadViewModel ColorsViewModel { get; }
		ProtectionColor ProtectionColor { get; }
		void SetDirtyPrice(double dirtyPrice);
		void SetIsSelected(bool isTradeSelected);
		
		void ResetProtectionPrice();
	}
}
