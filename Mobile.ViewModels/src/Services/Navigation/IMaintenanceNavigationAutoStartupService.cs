/*
 * A disposable contract with no members beyond Dispose.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
    public interface IMaintenanceNavigationAutoStartupService : IDisposable
    {
    }
}
