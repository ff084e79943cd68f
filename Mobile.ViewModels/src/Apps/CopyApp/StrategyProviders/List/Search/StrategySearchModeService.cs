/*
 * Holds a shared on/off flag for search mode on the strategy providers list, one singleton per
 * Copy container, and notifies subscribers through SearchToggled.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Search
{
    [Export(InstanceKind.Singleton, ContainerInstance.Copy, typeof(IStrategySearchModeService))]
    public class StrategySearchModeService : IStrategySearchModeService
    {
        private bool _isOn;

        public bool IsOn
        {
            get => _isOn;
            set
            {
                // There is no equality check, so every assignment raises SearchToggled, even one
                // that sets the current value.
                _isOn = value;
                SearchToggled.Raise();
            }
        }

        public event Action? SearchToggled;
    }
}
