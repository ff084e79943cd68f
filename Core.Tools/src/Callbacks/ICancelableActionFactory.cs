/*
 * Declares a factory that pairs an Action with a CancellationToken to produce an
 * ICancelableActionWithTask.
 */
using System;
using System.Threading;

namespace Core.Tools.Callbacks
{
    public interface ICancelableActionFactory
    {
        ICancelableActionWithTask Create(Action action, CancellationToken cancellationToken);
    }
}
