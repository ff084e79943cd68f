/*
 * Builds on PositionCommandBase and supplies its two overrides, both based on the position's own
 * side: whether the symbol allows a market order on that side, and the order itself. The services
 * it receives go straight to the base class. The method string is stored only so it can be passed
 * through to the order factory.
 */
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Modification;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Commands.Positions.DoublePosition
{
    /// <summary>
    /// Doubles the position with a market order of the same size and side.
    /// </summary>
    public class DoublePositionCommand : PositionCommandBase, IDoublePositionCommand
    {
        /// <summary>
        /// Passed unchanged to the order factory each time an order is built, and read nowhere
        /// else.
        /// </summary>
        private readonly string _method;

        public DoublePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method,
            ITradingCommandService tradingCommandService, IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory, ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
            : base(position, executionContext, tradingCommandService, serverConnectionStatusProvider, modifyPositionCommandFactory, symbolStatusValueSourceFactory, quickTradeCheckToleranceSettingsService)
        {
            _method = method;
        }

        protected override bool CanExecutePositionCommand()
        {
            // Checks the position's own side, because doubling adds to it. A symbol that bars
            // market orders on that side disables the command.
            return SymbolStatusValueSource.Value.IsMarketOrderCreationAllowed(Position.TradeSide);
        }

        protected override ITradeCommand GetPositionCommand()
        {
            // Example: a Buy position of size 3 yields a Buy market order of size 3. A null
            // tolerance setting counts as false, so no tolerance check is requested.
            return ModifyPositionCommandFactory.PositionMarketOrderCommand(Position, _method, Position.Size, Position.TradeSide, VwapCalculationMode.Default,
                QuickTradeCheckToleranceSettingsService.CheckTolerance ?? false);
        }
    }
}
