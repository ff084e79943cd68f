/*
 * Chart-scoped details panel for one pending order. It exposes the order's formatted size, its
 * pending type with trade side, whether it is the chart's selected scrollable item, and a close
 * command. The two calculated fields are recomputed only from events: order updates refresh the
 * type, and main-thread selection changes refresh IsSelected. Dispose must run to unhook both
 * handlers and release the size view model and the command.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders;

using Core.Binding.Core;
using Context;
using Core.Container.Attributes;
using Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using Base;
using Chart.FullScreenChart;
using Core.Container;
using Domain.Instrumentation;
using Domain.Symbols.Quotes;
using Domain.Trading.Orders;
using EntryPrice.Details;
using Extensions;
using Mobile.ViewModels.Commands;

[Export(InstanceKind.SingleInstance, ExportScope.Chart, typeof(IPendingOrderDetailsViewModel))]
public class PendingOrderDetailsViewModel : ViewModel, IPendingOrderDetailsViewModel
{
	private readonly IChartContext _chartContext;
	private readonly ICalculatedField<bool> _isSelectedField;
	private readonly IOrder _order;
	private readonly ICalculatedField<PendingOrderTypeWithTradeSide> _orderTypeWithTradeSide;

	public PendingOrderDetailsViewModel(
		IOrder order,
		IPanelContext panelContext,
		IFormattedOrderSizeValueSourceFactory formattedOrderSizeValueSourceFactory,
		IMobileRelayCommandFactory mobileRelayCommandFactory)
	{
		_order = order;
		_chartContext = panelContext.ChartContext;

		// Compares the selected item's Id with this order's Id. With nothing selected the left
		// side is null, so the comparison gives false for a non-null order Id.
		_isSelectedField = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsSelected), () =>
		{
			var selectedOrderId = _chartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue?.Id;
			var orderId = _order.Id;

			return selectedOrderId == orderId;
		});

		_orderTypeWithTradeSide = CalculatedFields.CreateCalculatedField(this, nameof(OrderTypeWithTradeSide),
			() => _order.ExtractPendingOrderTypeWithTradeSide());
		FormattedSizeViewModel = formattedOrderSizeValueSourceFactory.Create(_order).ToThreadSafeViewModel();

		// The third argument is the command's initial can-execute state, taken from CanClose at
		// construction.
		CloseCommand = mobileRelayCommandFactory.Create(Close, CanClose, CanClose());

		_order.Updated += OnOrderUpdated;
		_chartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread += OnSelectedPriceScrollableItemChanged;
	}

	public IThreadSafeValueSourceViewModel<string> FormattedSizeViewModel { get; }

	public PendingOrderTypeWithTradeSide OrderTypeWithTradeSide => _orderTypeWithTradeSide.Value;

	public bool IsSelected => _isSelectedField.Value;

	public IMobileCommand CloseCommand { get; }

	private void OnSelectedPriceScrollableItemChanged()
	{
		_isSelectedField.Refresh();
	}

	private void OnOrderUpdated()
	{
		_orderTypeWithTradeSide.Refresh();
	}

	private void Close()
	{
		// Closing clears the chart's selected sheet; the order itself is not changed.
		_chartContext.ThreadSafeChartContext.SelectedSheetContext.SetValue(null);
	}

	private bool CanClose()
	{
		// Only an order prototype with ShowCloseButton set can be closed; any other IOrder gets a
		// command whose CanClose is false.
		return _order is IOrderPrototype { ShowCloseButton: true };
	}

	/// <summary>
	/// Unsubscribes the same two handlers hooked in the constructor, then disposes the objects this
	/// instance created.
	/// </summary>
	public void Dispose()
	{
		_chartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread -= OnSelectedPriceScrollableItemChanged;
		_order.Updated -= OnOrderUpdated;

		FormattedSizeViewModel.Dispose();
		CloseCommand.Dispose();
	}
}
