/*
 * Pairs an inner asynchronous command with a shouldExecute callback and passes both to
 * PositionCommandGateBase, adding no behaviour of its own.
 */
using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Positions.ReversePosition
{
    public class ReversePositionConfirmationCommand : PositionCommandGateBase, IReversePositionConfirmationCommand
    {
        public ReversePositionConfirmationCommand(IAsyncMobileCommand innerCommand, Func<Task<bool>> shouldExecute)
            : base(innerCommand, shouldExecute)
        {
        }
    }
}
