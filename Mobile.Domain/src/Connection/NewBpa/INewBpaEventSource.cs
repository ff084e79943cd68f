using System;

namespace Mobile.Domain.Connection.NewBpa
{
    /// <summary>
    /// Asks for the proxy list to be downloaded again.
    /// </summary>
    public interface INewBpaEventSource
    {
        event Action DownloadListRequired;

        void RaiseDownloadList();
    }
}
