using System;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// Whether the memory monitor test tool is shown; kept for the app session only.
    /// </summary>
    public class MemoryMonitorSettingsService : IMemoryMonitorSettingsService
    {
        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                IsEnabledChanged.Raise();
            }
        }

        public event Action IsEnabledChanged;
    }
}
