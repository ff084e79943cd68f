using Core.GuiSettings.Model;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    /// The GUI settings loaded by CrossBrokerAccountCreationGuiSettingsLoadingService for the broker an account is
    /// created with; while none are loaded (an account with the current broker), the current broker's settings. Ready
    /// while either is.
    /// </summary>
    public class CrossBrokerAccountCreationGuiSettingsStorage : ReadyStatusProviderBase, ICrossBrokerAccountCreationGuiSettingsStorage
    {
        private readonly CrossBrokerAccountCreationGuiSettingsLoadingService _loadingService;
        private readonly ICIdGuiSettingsStorage _currentBrokerStorage;

        public CrossBrokerAccountCreationGuiSettingsStorage(ICrossBrokerAccountCreationGuiSettingsLoadingService loadingService, ICIdGuiSettingsStorage currentBrokerStorage)
        {
            _loadingService = (CrossBrokerAccountCreationGuiSettingsLoadingService)loadingService;
            _currentBrokerStorage = currentBrokerStorage;
            _loadingService.IsReadyChanged += UpdateIsReady;
            _currentBrokerStorage.IsReadyChanged += UpdateIsReady;
            UpdateIsReady();
        }

        public T GetSection<T>() where T : ISettingsSection
        {
            return _loadingService.SectionsProvider == null
                ? _currentBrokerStorage.GetSection<T>()
                : (T)_loadingService.SectionsProvider.GetSection(typeof(T));
        }

        private void UpdateIsReady() => IsReady = _loadingService.IsReady || _currentBrokerStorage.IsReady;
    }
}
