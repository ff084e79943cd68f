using System;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    /// <summary>
    /// Keeps the views of one host in step with the UI-thread back stack until disposed.
    /// </summary>
    public interface IBackStackSynchronizationService : IDisposable
    {
    }
}
