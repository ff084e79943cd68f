/*
 * Exposes a ready status tied to the main thread, which this class sets to ready once Initialize
 * runs; Initialize asserts that it is on the main thread before setting it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;

namespace Mobile.Infrastructure.Connection
{
    [Export(InstanceKind.SingleInstance, As = typeof(IDelayedInitializationProvider))]
    public sealed class DelayedInitializationProvider : ReadyStatusProviderBase, IDelayedInitializationProvider
    {
        public DelayedInitializationProvider() : base(ThreadKind.Main)
        {
        }

        public void Initialize()
        {
            ThreadAssert.IsMain();
            IsReady = true;
        }
    }
}
