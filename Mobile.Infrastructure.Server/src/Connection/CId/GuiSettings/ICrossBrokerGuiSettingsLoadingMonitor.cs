using System;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    /// Keeps cross-broker GUI settings loaded from the moment it is resolved.
    /// </summary>
    public interface ICrossBrokerGuiSettingsLoadingMonitor : IDisposable
    {
    }
}
