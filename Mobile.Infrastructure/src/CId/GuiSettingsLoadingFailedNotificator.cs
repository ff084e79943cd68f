/*
 * Listens for IRemoteGuiSettingsLoader's loading-failed event and reports it through
 * IToastService.ShowSingleToastIfTestToolsEnabled, so whether a toast appears is up to that
 * method. The subscription starts in the constructor and ends in Dispose.
 */
using System;
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Connection.CId.GuiSettings;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.Instance, typeof(GuiSettingsLoadingFailedNotificator))]
    public class GuiSettingsLoadingFailedNotificator : IDisposable
    {
        private readonly IRemoteGuiSettingsLoader _remoteGuiSettingsLoader;
        /// <summary>
        /// Lazy, so the toast service is resolved only when the first failure arrives.
        /// </summary>
        private readonly Lazy<IToastService> _toastService;

        public GuiSettingsLoadingFailedNotificator(IRemoteGuiSettingsLoader remoteGuiSettingsLoader, Lazy<IToastService> toastService)
        {
            _remoteGuiSettingsLoader = remoteGuiSettingsLoader;
            _toastService = toastService;
            // While subscribed, the loader holds a reference to this handler, and this instance
            // stays reachable until Dispose removes it.
            _remoteGuiSettingsLoader.GuiSettingsLoadingFailed += OnRemoteGuiSettingsLoaderGuiSettingsLoadingFailed;
        }

        private void OnRemoteGuiSettingsLoaderGuiSettingsLoadingFailed()
        {
            _toastService.Value.ShowSingleToastIfTestToolsEnabled("Failed to load GUI settings");
        }

        public void Dispose()
        {
            _remoteGuiSettingsLoader.GuiSettingsLoadingFailed -= OnRemoteGuiSettingsLoaderGuiSettingsLoadingFailed;
        }
    }
}
