/*
 * Extends IEmailAlertViewModel with no members, giving the stop-out alert a distinct type.
 */
using System;

namespace Mobile.ViewModels.Settings.Alerts
{
    public interface IStopOutEmailAlertViewModel : IEmailAlertViewModel
    {
    }
}
