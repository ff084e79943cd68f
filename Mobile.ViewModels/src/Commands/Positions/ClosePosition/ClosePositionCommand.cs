/*
 * Position command that closes a position. Availability is checked against the symbol status for
 * the opposite side's market order. The trade command comes from the modify-position factory,
 * together with the stored method label, the VWAP calculation mode and the quick-trade tolerance
 * setting. Connection, execution context and dispatch are handled by the position command base.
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

namespace Mobile.ViewModels.Commands.Positions.ClosePosition
{
    /// <summary>
    /// Closes the whole position at market.
    /// </summary>
    public class ClosePositionCommand : PositionCommandBase, IClosePositionCommand
    {
        /// <summary>
        /// Passed unchanged to the close command; it is not interpreted here.
        /// </summary>
        private readonly string _method;
        /// <summary>
        /// Fixed for the command's lifetime and forwarded to every close command it creates.
        /// </summary>
        private readonly VwapCalculationMode _vwapCalculationMode;

        public ClosePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode,
            ITradingCommandService tradingCommandService, IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory, ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
            : base(position, executionContext, tradingCommandService, serverConnectionStatusProvider, modifyPositionCommandFactory, symbolStatusValueSourceFactory, quickTradeCheckToleranceSettingsService)
        {
            _method = method;
            _vwapCalculationMode = vwapCalculationMode;
        }

        protected override bool CanExecutePositionCommand()
        {
            // Closing is a market order on the opposite side.
            return SymbolStatusValueSource.Value.IsMarketOrderCreationAllowed(Position.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy);
        }

        /// <summary>
        /// A new close command is built on each execution, so a tolerance setting changed since
        /// construction is picked up.
        /// </summary>
        protected override ITradeCommand GetPositionCommand()
        {
            // An unset tolerance setting (null) is treated as false, so the tolerance check is
            // then off.
            return ModifyPositionCommandFactory.CreateClosePositionCommand(Position, _method, QuickTradeCheckToleranceSettingsService.CheckTolerance ?? false, _vwapCalculationMode);
        }
    }
}
