/*
 * Creates cancelable actions as DroidCancelableActionWithTask instances, so failures get its
 * exception handling.
 */
using System.Threading;
using Core.Tools.Callbacks;

namespace Mobile.Droid.Infrastructure.CallbacksExtensions
{
  public class DroidCancelableActionFactory : ICancelableActionFactory
  {
    public ICancelableActionWithTask Create(System.Action action, CancellationToken cancellationToken)
    {
      return new DroidCancelableActionWithTask(action, cancellationToken);
    }
  }
}
