/*
 * Settings tab source that reports readiness and exposes a filtered tab sequence, a map from
 * SettingTabKind to tab type, and a hook for culture changes.
 */
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Base.Tabs;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Settings.Tabs
{
    public interface ISettingsTabProvider : IReadyStatusProvider, IDisposable
    {
        IEnumerable<ITabViewModel> FilteredTabViewModels { get; }
        Dictionary<SettingTabKind, Type> TabTypeByKind { get; }
        void OnCurrentCultureChanged();
    }
}
