/*
 * Uses the same pattern for take profit: the protection item edits the prototype's take-profit
 * price locally through ChangeTakeProfit, with a fixed title and an immediately successful
 * promise.
 */
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    [Export(InstanceKind.PerDependency, typeof(IPositionPrototypeTakeProfit))]
    public class PositionPrototypeTakeProfit : PositionPrototypeProtectionBase, IPositionPrototypeTakeProfit
    {
        public PositionPrototypeTakeProfit(IPositionPrototype orderPrototype) : base(orderPrototype)
        {
        }

        public override string Title => MobileStrings.TP;
        public override ProtectionType ProtectionType => ProtectionType.TakeProfit;
        public override decimal? ProtectionPrice => NewPositionPrototype.TakeProfit;

        public override void RemoveProtection()
        {
            NewPositionPrototype.ChangeTakeProfit(null);
        }

        /// <summary>
        /// Returns an already completed success whatever price is given, since the change is only
        /// stored on the prototype.
        /// </summary>
        public override Domain.Promises.IPromise<Domain.Promises.PromiseResult> ModifyProtection(double? newProtectionPrice)
        {
            NewPositionPrototype.ChangeTakeProfit(newProtectionPrice == null ? null : (decimal?)newProtectionPrice);

            return Domain.Promises.Promise.WithResult(Domain.Promises.PromiseResult.Success);
        }

        public override void Scroll(double? price)
        {
            // Writes the price just as ModifyProtection does but returns nothing. Null removes the
            // take profit.
            NewPositionPrototype.ChangeTakeProfit(price == null ? null : (decimal?)price.Value);
        }
    }
}
