using System;

namespace Mobile.ViewModels.Apps.ChatApp
{
    /// <summary>
    /// Marks the chat's messages as read while the chat screen is open; stops when disposed.
    /// </summary>
    public interface IChatMarkMessagesAsReadMonitor : IDisposable
    {
    }
}
