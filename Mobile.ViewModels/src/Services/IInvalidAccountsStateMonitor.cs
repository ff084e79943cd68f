/*
 * A disposable monitor contract with no members besides Dispose.
 */
using System;

namespace Mobile.ViewModels.Services
{
    public interface IInvalidAccountsStateMonitor : IDisposable
    {
    }
}
