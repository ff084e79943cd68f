/*
 * Decides, per broker name, whether loaded GUI settings must also be applied. The name is compared
 * with the current broker configuration's immutable simplified name. The storage updater then
 * applies the settings for the current broker, or the loader alone fetches them over the CId
 * communicator for any other broker. The loader, updater and communicator are lazy, so each is
 * resolved only on the branch that needs it.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Parameters;
using Mobile.Infrastructure.Server.CId.GuiSettings;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    /// The current broker's settings are loaded and installed into the CId settings storage; any
    /// other broker's settings are only loaded, which refreshes their local copy.
    /// </summary>
    [Export(InstanceKind.PerApplicationSinglton, typeof(ICrossBrokerGuiSettingsApplyService))]
    public sealed class CrossBrokerGuiSettingsApplyService : ICrossBrokerGuiSettingsApplyService
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly Lazy<ICIdCommunicator> _cIdCommunicator;
        private readonly Lazy<IGuiSettingsLoader> _guiSettingsLoader;
        private readonly Lazy<IGuiSettingsStorageUpdater> _guiSettingsStorageUpdater;

        public CrossBrokerGuiSettingsApplyService(IBrokerConfigurationRepository brokerConfigurationRepository,
            Lazy<ICIdCommunicator> cIdCommunicator, Lazy<IGuiSettingsLoader> guiSettingsLoader,
            Lazy<IGuiSettingsStorageUpdater> guiSettingsStorageUpdater)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _cIdCommunicator = cIdCommunicator;
            _guiSettingsLoader = guiSettingsLoader;
            _guiSettingsStorageUpdater = guiSettingsStorageUpdater;
        }

        public async Task LoadAndApplyGuiSettingsIfRequiredAsync(string brokerName, IPublicCancellationToken cancellationToken)
        {
            // With no current configuration this is null; every non-null broker name then takes
            // the load-only path, while a null brokerName counts as current.
            var currentBrokerName = _brokerConfigurationRepository.CurrentBrokerConfiguration?.ImmutableSimplifiedName;

            // Case is ignored, so names that differ only in letter case are treated as the current
            // broker.
            if (string.Equals(currentBrokerName, brokerName, StringComparison.OrdinalIgnoreCase))
            {
                // Returns right after applying, so the current broker never also goes through the
                // load-only call below.
                await _guiSettingsStorageUpdater.Value.ApplyAsync(brokerName, cancellationToken);
                return;
            }

            await _guiSettingsLoader.Value.LoadAsync(_cIdCommunicator.Value, brokerName, cancellationToken);
        }
    }
}
