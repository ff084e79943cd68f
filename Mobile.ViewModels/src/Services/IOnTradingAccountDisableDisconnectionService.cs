/*
 * A disposable service contract that declares no members beyond Dispose.
 */
using System;

namespace Mobile.ViewModels.Services
{
    public interface IOnTradingAccountDisableDisconnectionService : IDisposable
    {
    }
}
