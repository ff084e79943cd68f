/*
 * Wraps an inner async command behind a caller-supplied asynchronous gate. All behaviour comes
 * from the position command gate base.
 */
using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Positions.ClosePosition
{
    public class ClosePositionConfirmationCommand : PositionCommandGateBase, IClosePositionConfirmationCommand
    {
        public ClosePositionConfirmationCommand(IAsyncMobileCommand innerCommand, Func<Task<bool>> shouldExecute)
            : base(innerCommand, shouldExecute)
        {
        }
    }
}
