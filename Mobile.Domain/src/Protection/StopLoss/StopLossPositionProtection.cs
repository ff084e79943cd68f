/*
 * Presents a position's stop loss: its price, type and title come from the position. A new price
 * is sent together with the position's current take profit, so the take profit is left as it is.
 */
using Mobile.Domain.Promises;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Protection.StopLoss
{
    public sealed class StopLossPositionProtection : PositionProtectionBase, IStopLossPositionProtection
    {
        public StopLossPositionProtection(IPosition position, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
            : base(position, tradeCommandFactory, tradingCommandService)
        {
        }

        /// <summary>
        /// Trailing is checked first, so a stop that is both trailing and guaranteed is titled TSL.
        /// </summary>
        public override string Title => Position.IsStopLossTrailing ? MobileStrings.TSL : Position.IsGuaranteedStopLoss ? MobileStrings.GSL : MobileStrings.SL;

        public override ProtectionType ProtectionType => ProtectionType.StopLoss;

        public override decimal? ProtectionPrice => Position.StopLoss;

        public bool IsGuaranteed => Position.IsGuaranteedStopLoss;

        public override IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice)
        {
            return SendModification((decimal?)newProtectionPrice, Position.TakeProfit);
        }
    }
}
