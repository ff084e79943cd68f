/*
 * Wraps a double-position command in the shared gate. The factory supplies a predicate that shows
 * a confirmation dialog before the inner command runs.
 */
using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Positions.DoublePosition
{
    public class DoublePositionConfirmationCommand : PositionCommandGateBase, IDoublePositionConfirmationCommand
    {
        public DoublePositionConfirmationCommand(IAsyncMobileCommand innerCommand, Func<Task<bool>> shouldExecute)
            : base(innerCommand, shouldExecute)
        {
        }
    }
}
