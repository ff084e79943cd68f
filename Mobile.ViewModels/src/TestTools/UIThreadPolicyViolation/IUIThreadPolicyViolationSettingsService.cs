/*
 * Read-write on/off flag for UI thread policy violation checks, with a Changed event.
 */
using System;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
    public interface IUIThreadPolicyViolationSettingsService
    {
        bool IsEnabled { get; set; }
        event Action Changed;
    }
}
