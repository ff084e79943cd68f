/*
 * Adds a read-only Title, Subtitle and IsEnabled flag to IEmailAlertViewModel for an email
 * statement setting.
 */
using System;

namespace Mobile.ViewModels.Settings.Alerts
{
    public interface IEmailStatementSettingViewModel : IEmailAlertViewModel
    {
        string Subtitle { get; }
        string Title { get; }
        bool IsEnabled { get; }
    }
}
