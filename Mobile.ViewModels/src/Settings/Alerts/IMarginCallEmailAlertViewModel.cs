/*
 * Disposable contract that exposes a sequence of default MarginLevel values. Unlike its sibling
 * alert contracts, it does not extend IEmailAlertViewModel.
 */
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Settings.Alerts
{
    public interface IMarginCallEmailAlertViewModel : IDisposable
    {
        IEnumerable<MarginLevel> DefaultMarginLevels { get; }
    }
}
