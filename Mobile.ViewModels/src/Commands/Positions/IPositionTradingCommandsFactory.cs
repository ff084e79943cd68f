/*
 * Creates position trading commands, each bound to one position, an execution context and a method
 * string. Close has four forms: plain, confirmation, single-tap and double-tap. Double and reverse
 * each have a plain and a confirmation form. Only the close methods take a VwapCalculationMode,
 * and only the tap forms default it to VwapCalculationMode.Default.
 */
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Commands.Positions.ClosePosition;
using Mobile.ViewModels.Commands.Positions.DoublePosition;
using Mobile.ViewModels.Commands.Positions.ReversePosition;
using IClosePositionCommand = Mobile.ViewModels.Commands.Positions.ClosePosition.IClosePositionCommand;

namespace Mobile.ViewModels.Commands.Positions
{
	public interface IPositionTradingCommandsFactory
	{
		IClosePositionCommand CreateClosePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode);
		IClosePositionConfirmationCommand CreateClosePositionConfirmationCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode);
		/// <summary>
		/// The tap variants may leave out the VWAP mode, while the plain and confirmation close
		/// commands must pass it.
		/// </summary>
		IClosePositionCommand CreateClosePositionSingleTapCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode = VwapCalculationMode.Default);
		IClosePositionCommand CreateClosePositionDoubleTapCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode = VwapCalculationMode.Default);

		IDoublePositionCommand CreateDoublePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method);
		IDoublePositionConfirmationCommand CreateDoublePositionConfirmationCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method);

		IReversePositionCommand CreateReversePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method);
		IReversePositionConfirmationCommand CreateReversePositionConfirmationCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method);
	}
}
