/*
 * Hands out a new PrivateCancellationToken on every call; the factory itself is exported with the
 * Singleton kind.
 */
using Core.Container.Attributes;

namespace Core.Tools.Cancellation
{
    [Export(InstanceKind.Singleton, typeof(IPrivateCancellationTokenFactory))]
    public class PrivateCancellationTokenFactory : IPrivateCancellationTokenFactory
    {
        public IPrivateCancellationToken Create()
        {
            return new PrivateCancellationToken();
        }
    }
}
