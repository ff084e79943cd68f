/*
 * Builds on PositionCommandBase and supplies its two overrides, both based on the opposite side:
 * whether the symbol allows a market order there, and the order itself. The services it receives
 * go straight to the base class. The method string is stored only so it can be passed through to
 * the order factory.
 */
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Modification;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Commands.Positions.ReversePosition
{
    /// <summary>
    /// Reverses the position: a market order on the opposite side for twice its size.
    /// </summary>
    public class ReversePositionCommand : PositionCommandBase, IReversePositionCommand
    {
        private readonly string _method;

        public ReversePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method,
            ITradingCommandService tradingCommandService, IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory, ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
            : base(position, executionContext, tradingCommandService, serverConnectionStatusProvider, modifyPositionCommandFactory, symbolStatusValueSourceFactory, quickTradeCheckToleranceSettingsService)
        {
            _method = method;
        }

        /// <summary>
        /// Any side other than Buy maps to Buy, so only a Buy position yields Sell.
        /// </summary>
        private TradeSide OppositeSide => Position.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;

        protected override bool CanExecutePositionCommand()
        {
            // Checks the opposite side, because that is where the order goes. Whether the
            // position's own side allows market orders does not matter here.
            return SymbolStatusValueSource.Value.IsMarketOrderCreationAllowed(OppositeSide);
        }

        protected override ITradeCommand GetPositionCommand()
        {
            // Example: a Buy position of size 5 yields a Sell market order of size 10. Five of
            // that closes the position and five opens a Sell of 5. A null tolerance setting counts
            // as false.
            return ModifyPositionCommandFactory.PositionMarketOrderCommand(Position, _method, Position.Size + Position.Size, OppositeSide, VwapCalculationMode.Default,
                QuickTradeCheckToleranceSettingsService.CheckTolerance ?? false);
        }
    }
}
