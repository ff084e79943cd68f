/*
 * Presents a position's take profit, always titled TP. A new price is sent together with the
 * position's current stop loss, so the stop loss stays as it is.
 */
using Mobile.Domain.Promises;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Protection.TakeProfit
{
    public sealed class TakeProfitPositionProtection : PositionProtectionBase
    {
        public TakeProfitPositionProtection(IPosition position, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
            : base(position, tradeCommandFactory, tradingCommandService)
        {
        }

        public override string Title => MobileStrings.TP;

        public override ProtectionType ProtectionType => ProtectionType.TakeProfit;

        public override decimal? ProtectionPrice => Position.TakeProfit;

        public override IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice)
        {
            // A null new price removes the take profit while the stop loss is resent unchanged.
            return SendModification(Position.StopLoss, (decimal?)newProtectionPrice);
        }
    }
}
