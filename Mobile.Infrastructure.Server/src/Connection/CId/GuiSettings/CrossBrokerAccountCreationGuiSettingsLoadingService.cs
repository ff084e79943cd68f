/*
 * Keeps one broker's GUI settings sections in memory. LoadAsync fetches them through the settings
 * loader over the CId communicator and, on an Ok result, stores them and becomes ready. Clear
 * drops them and becomes not ready.
 */
using System;
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.GuiSettings;
using Mobile.Infrastructure.Server.CId.GuiSettings;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    /// Loads the GUI settings of the broker an account is being created with; ready while they are
    /// loaded. CrossBrokerAccountCreationGuiSettingsStorage reads them from here.
    /// </summary>
    public class CrossBrokerAccountCreationGuiSettingsLoadingService : ReadyStatusProviderBase, ICrossBrokerAccountCreationGuiSettingsLoadingService
    {
        private readonly IGuiSettingsLoader _guiSettingsLoader;
        /// <summary>
        /// Lazy, so the communicator is only resolved when a load first runs.
        /// </summary>
        private readonly Lazy<ICIdCommunicator> _cIdCommunicator;

        public CrossBrokerAccountCreationGuiSettingsLoadingService(IGuiSettingsLoader guiSettingsLoader, Lazy<ICIdCommunicator> cIdCommunicator)
        {
            _guiSettingsLoader = guiSettingsLoader;
            _cIdCommunicator = cIdCommunicator;
        }

        public IGuiSettingsSectionsProvider SectionsProvider { get; private set; }

        public async Task<bool> LoadAsync(string immutableSimplifiedName, IPublicCancellationToken cancellationToken)
        {
            var result = await _guiSettingsLoader.LoadAsync(_cIdCommunicator.Value, immutableSimplifiedName, cancellationToken);
            // Any non-Ok result returns false and leaves the earlier provider and ready state
            // untouched, so a failed reload keeps whatever settings were loaded before.
            if (!(result is Ok<IGuiSettingsSectionsProvider> ok))
                return false;

            // The provider is set before IsReady, so a reader that checks IsReady first already
            // finds SectionsProvider in place.
            SectionsProvider = ok.Value;
            IsReady = true;
            return true;
        }

        public void Clear()
        {
            SectionsProvider = null;
            IsReady = false;
        }
    }
}
