/*
 * Exposes the stop loss of a position that is still being composed as a protection item. Every
 * change is written to the prototype through ChangeStopLoss, and nothing is sent to a server.
 * Modification completes at once with success.
 */
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    [Export(InstanceKind.PerDependency, typeof(IPositionPrototypeStopLoss))]
    public class PositionPrototypeStopLoss : PositionPrototypeProtectionBase, IPositionPrototypeStopLoss, IStopLossPositionProtection
    {
        public PositionPrototypeStopLoss(IPositionPrototype positionPrototype) : base(positionPrototype)
        {
        }

        /// <summary>
        /// Trailing is checked before guaranteed, so a stop that is both trailing and guaranteed is
        /// titled TSL.
        /// </summary>
        public override string Title => Position.IsStopLossTrailing ? MobileStrings.TSL : Position.IsGuaranteedStopLoss ? MobileStrings.GSL : MobileStrings.SL;
        public override ProtectionType ProtectionType => ProtectionType.StopLoss;
        public override decimal? ProtectionPrice => NewPositionPrototype.StopLoss;

        public override void RemoveProtection()
        {
            NewPositionPrototype.ChangeStopLoss(null);
        }

        public override Domain.Promises.IPromise<Domain.Promises.PromiseResult> ModifyProtection(double? newProtectionPrice)
        {
            // A non-null double is converted explicitly to decimal, which throws OverflowException
            // for NaN, infinity or values outside the decimal range. Null clears the stop loss, as
            // RemoveProtection does.
            NewPositionPrototype.ChangeStopLoss(newProtectionPrice == null ? null : (decimal?)newProtectionPrice);

            return Domain.Promises.Promise.WithResult(Domain.Promises.PromiseResult.Success);
        }

        public override void Scroll(double? price)
        {
            NewPositionPrototype.ChangeStopLoss(price == null ? null : (decimal?)price.Value);
        }

        public bool IsGuaranteed => NewPositionPrototype.IsGuaranteedStopLoss;
    }
}
