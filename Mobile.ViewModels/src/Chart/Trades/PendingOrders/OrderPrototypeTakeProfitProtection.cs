/*
 * Adapts an order prototype's take profit to the chart protection interface. The price shown is
 * read straight from the prototype. Every edit from the chart first enables the take profit, then
 * stores it as a pip distance computed from the new price, the trade side, the symbol's digits and
 * the entry price.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders;

using Core.Container.Attributes;
using Apps.TradeApp.Orders.CreateOrder.Pending;
using Domain.Protection;
using LocalizedStrings;

[Export(InstanceKind.SingleInstance, ExportScope.Chart, typeof(IOrderPrototypeTakeProfitProtection))]
public class OrderPrototypeTakeProfitProtection : OrderPrototypeProtectionBase, IOrderPrototypeTakeProfitProtection
{
	public OrderPrototypeTakeProfitProtection(IOrderPrototype orderPrototype) : base(orderPrototype)
	{
	}

	public override string Title => MobileStrings.TP;

	public override ProtectionType ProtectionType => ProtectionType.TakeProfit;

	public override decimal? ProtectionPrice => OrderPrototype.TakeProfit;

	public override void RemoveProtection()
	{
		OrderPrototype.SetTakeProfitEnabled(false);
	}

	public override Domain.Promises.IPromise<Domain.Promises.PromiseResult> ModifyProtection(double? newProtectionPrice)
	{
		OrderPrototype.SetTakeProfitEnabled(true);
		// If no pip value can be computed, GetValueOrDefault turns it into zero. The returned
		// promise already holds Success, so callers continue at once.
		OrderPrototype.SetTakeProfitPipsValue(StaticPriceCalculationService.CalculatePips((decimal?)newProtectionPrice, TradeSide, Symbol.DigitsInfo, EntryPrice).GetValueOrDefault());

		return Domain.Promises.Promise.WithResult(Domain.Promises.PromiseResult.Success);
	}

	public override void Scroll(double? price)
	{
		// Same conversion as ModifyProtection, but with no promise, so each scroll step updates
		// the prototype directly.
		OrderPrototype.SetTakeProfitEnabled(true);
		OrderPrototype.SetTakeProfitPipsValue(StaticPriceCalculationService.CalculatePips((decimal?)price, TradeSide, Symbol.DigitsInfo, EntryPrice).GetValueOrDefault());
	}
}
