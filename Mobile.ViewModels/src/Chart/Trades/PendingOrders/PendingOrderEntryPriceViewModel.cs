/*
 * Entry-price handle for a placed pending order. When a drag ends, the new price goes out as a
 * modify command that keeps the order's other settings and protections. After the command
 * completes, the displayed entry price is reset.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders;

using Core.Container;
using Core.Tools.Extensions;
using Domain.Extensions;
using Domain.Promises;
using Domain.Protection;
using Domain.Symbols.Quotes;
using Domain.Trading;
using Domain.Trading.Orders;
using Context;
using Positions.EntryPrice;
using Mobile.ViewModels.Orders.Factories;

public class PendingOrderEntryPriceViewModel : OrderEntryPriceViewModelBase
{
	private readonly IOrder _order;
	private readonly IOrderCommandFactory _orderCommandFactory;
	private readonly ITradingCommandService _tradingCommandService;

	public PendingOrderEntryPriceViewModel(
		IOrder order,
		IPanelContext panelContext,
		IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
		IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> pendingOrderDetailsViewModelFactory,
		IOrderCommandFactory orderCommandFactory,
		ITradingCommandService tradingCommandService) : base(order, panelContext, entryPriceValidatableValueSource, pendingOrderDetailsViewModelFactory)
	{
		_order = order;
		_orderCommandFactory = orderCommandFactory;
		_tradingCommandService = tradingCommandService;
	}

	public override void TouchUp()
	{
		// An invalid drag position sends nothing; the handle just snaps back to the order's entry
		// price.
		if (!IsValidOrder)
		{
			ResetEntryPrice();

			return;
		}

		var entryPrice = Price.ToQuote(_order.Symbol);
		// Releasing at the current entry price sends no command and leaves the handle as it is.
		if (_order.EntryPrice == entryPrice.Value)
		{
			return;
		}

		var stopLossProtection = GetStopLossProtection();
		// Both protections are re-sent as pip distances, not absolute prices, so they keep their
		// distance from the new entry price.
		var takeProfitProtection = TakeProfitProtection.FromRelativeTakeProfit(_order.TakeProfitInPips);

		var modifyOrderCommand = _orderCommandFactory.ModifyCommand(_order, entryPrice, _order.StopTriggerMethod, _order.SubmittedSize, _order.ExpireDate,
			stopLossProtection, takeProfitProtection, _order.SlippageInPips);

		// The reset is attached before the command executes. It ignores the result, so it runs
		// whether the modification succeeds or fails.
		modifyOrderCommand.ToPromise().OnCompleted(_ => ResetEntryPrice());
		_tradingCommandService.ExecuteCommandWithNotification(modifyOrderCommand);
	}

	private RelativeStopLoss? GetStopLossProtection()
	{
		if (_order.StopLoss == null)
		{
			return null;
		}

		// The stop-loss pips are passed as an absolute value, and a missing trigger method becomes
		// its default. Whatever TryCreate yields is returned as is.
		return RelativeStopLoss.TryCreate(_order.StopLossInPips.ToAbsDecimal(), _order.StopLossTriggerMethod.GetValueOrDefault(), _order.IsStopLossTrailing, _order.IsGuaranteedStopLoss);
	}
}
