using System;
using Core.GuiSettings.Model;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    /// The GUI settings loaded by CrossBrokerAccountCreationGuiSettingsLoadingService; ready while
    /// that service is.
    /// </summary>
    public class CrossBrokerAccountCreationGuiSettingsStorage : ReadyStatusProviderBase, ICrossBrokerAccountCreationGuiSettingsStorage
    {
        private readonly CrossBrokerAccountCreationGuiSettingsLoadingService _loadingService;

        public CrossBrokerAccountCreationGuiSettingsStorage(ICrossBrokerAccountCreationGuiSettingsLoadingService loadingService)
        {
            _loadingService = (CrossBrokerAccountCreationGuiSettingsLoadingService)loadingService;
            _loadingService.IsReadyChanged += () => IsReady = _loadingService.IsReady;
            IsReady = _loadingService.IsReady;
        }

        public T GetSection<T>() where T : ISettingsSection
        {
            if (_loadingService.SectionsProvider == null)
            {
                throw new InvalidOperationException("GUI settings are read before they are loaded");
            }
            return (T)_loadingService.SectionsProvider.GetSection(typeof(T));
        }
    }
}
