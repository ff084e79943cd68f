/*
 * Stop-loss protection for an order prototype. The prototype stores its stop loss as a pips
 * distance, so prices dragged on the chart are converted to pips relative to the entry price, for
 * the given side, using the symbol's digits. Removal only turns the stop loss off.
 */
using Core.Container.Attributes;
using Mobile.Domain.Promises;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    [Export(InstanceKind.Instance, ExportContracts.Chart, typeof(IOrderPrototypeStopLossProtection))]
    public class OrderPrototypeStopLossProtection : OrderPrototypeProtectionBase, IOrderPrototypeStopLossProtection
    {
        public OrderPrototypeStopLossProtection(
            IOrderPrototype orderPrototype)
            : base(orderPrototype)
        {
        }

        public override string Title => MobileStrings.SL;

        public override ProtectionType ProtectionType => ProtectionType.StopLoss;

        public override decimal? ProtectionPrice => OrderPrototype.StopLoss;

        /// <summary>
        /// Turns the stop loss off and leaves the stored pips value as it is.
        /// </summary>
        public override void RemoveProtection()
        {
            OrderPrototype.SetStopLossEnabled(false);
        }

        /// <summary>
        /// Enables the stop loss and then stores the pips distance. A null price, or a null result
        /// from CalculatePips, is stored as 0 pips. Nothing is sent anywhere, so the returned
        /// promise has already succeeded.
        /// </summary>
        public override IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice)
        {
            OrderPrototype.SetStopLossEnabled(true);
            OrderPrototype.SetStopLossPipsValue(
                StaticPriceCalculationService.CalculatePips((decimal?)newProtectionPrice, TradeSide, Symbol.DigitsInfo,
                    EntryPrice) ?? 0);

            return
                Promise.WithResult(
                    PromiseResult.Success);
        }

        /// <summary>
        /// Applies the same enable-and-convert steps as ModifyProtection on every drag step, but
        /// returns no promise.
        /// </summary>
        public override void Scroll(double? price)
        {
            OrderPrototype.SetStopLossEnabled(true);

            OrderPrototype.SetStopLossPipsValue(
                StaticPriceCalculationService.CalculatePips((decimal?)price, TradeSide, Symbol.DigitsInfo,
                    EntryPrice) ?? 0);
        }

        public bool IsGuaranteed => OrderPrototype.IsGuaranteedStopLoss;
    }
}
