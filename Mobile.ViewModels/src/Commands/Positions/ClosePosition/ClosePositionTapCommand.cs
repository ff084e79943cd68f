/*
 * Wraps a close-position command in the shared gate, so the factory's single-tap and double-tap
 * paths can return it as an IClosePositionCommand.
 */
using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Positions.ClosePosition
{
    public class ClosePositionTapCommand : PositionCommandGateBase, IClosePositionCommand
    {
        public ClosePositionTapCommand(IAsyncMobileCommand innerCommand, Func<Task<bool>> shouldExecute)
            : base(innerCommand, shouldExecute)
        {
        }
    }
}
