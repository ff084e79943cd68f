/*
 * A disposable context for the bottom menu that provides a singular cancellation token provider.
 */
using System;
using Mobile.ViewModels.Instrumentation.Cancellation;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    public interface IBottomMenuContext : IDisposable
    {
        ISingularCancellationTokenProvider SingularCancellationTokenProvider { get; }
    }
}
