/*
 * Variant for double taps on a pending order. The order is cancelled without any confirmation, but
 * only when quick trade is enabled and its mode is DoubleTap.
 */
using System.Threading.Tasks;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Commands.Orders
{
    /// <summary>
    /// A double tap cancels without confirmation, and only in the DoubleTap quick-trade mode.
    /// </summary>
    public class CancelPendingOrderDoubleTapCommand : CancelPendingOrderCommand, ICancelPendingOrderDoubleTapCommand
    {
        private readonly IQuickTradeService _quickTradeService;

        public CancelPendingOrderDoubleTapCommand(IOrder order, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IQuickTradeService quickTradeService)
            : base(order, tradeCommandFactory, tradingCommandService, serverConnectionStatusProvider)
        {
            _quickTradeService = quickTradeService;
        }

        protected override Task<bool> ShouldCancel()
        {
            // Examples: quick trade disabled gives false; enabled with SingleTap mode gives false;
            // enabled with DoubleTap mode gives true. When false, the tap is ignored.
            return Task.FromResult(_quickTradeService.IsQuickTradeEnabled && _quickTradeService.Mode == QuickTradeMode.DoubleTap);
        }
    }
}
