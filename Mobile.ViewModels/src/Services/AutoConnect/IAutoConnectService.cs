/*
 * Connects asynchronously, pauses through a returned IDisposable handle, and reports login
 * failures with a connection Error.
 */
using System;
using System.Threading.Tasks;

using Mobile.Domain.Connection;

namespace Mobile.ViewModels.Services.AutoConnect
{
    public interface IAutoConnectService
    {
        Task Connect();

        IDisposable Pause();

        event Action<Domain.Connection.Error> LoginFailed;
    }
}
