/*
 * Declares no members of its own; implementers need only support disposal.
 */
using System;

namespace Mobile.ViewModels.Notifications.PopupNotifications
{
    public interface ITradePopupsSupervisor : IDisposable
    {
    }
}
