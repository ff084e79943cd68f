/*
 * Holds a single on/off flag in a singleton and raises Changed whenever the value actually
 * changes.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
    [Export(InstanceKind.Singleton, typeof(IUIThreadPolicyViolationSettingsService))]
    public class UIThreadPolicyViolationSettingsService : IUIThreadPolicyViolationSettingsService
    {
        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Setting the same value again returns early, so subscribers are not notified when
                // nothing changed.
                if (_isEnabled == value) return;

                _isEnabled = value;
                Changed.Raise();
            }
        }

        public event Action Changed;
    }
}
