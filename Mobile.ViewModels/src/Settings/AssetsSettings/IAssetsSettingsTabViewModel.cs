/*
 * Disposable settings tab that exposes its asset class settings view models as a
 * UIThreadCollection.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public interface IAssetsSettingsTabViewModel : ITabViewModel, IDisposable
    {
        UIThreadCollection<IAssetClassSettingsViewModel> Assets { get; }
    }
}
