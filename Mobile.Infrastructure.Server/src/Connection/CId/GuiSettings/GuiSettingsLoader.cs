/*
 * Produces the GUI settings sections provider for one broker, preferring a source whose version
 * matches the server's current version. When the version is known, it tries the local stored
 * settings, then the embedded settings, then downloads and stores the settings locally. If storing
 * throws, the download is wrapped in an in-memory provider. If the version request or the download
 * fails, it falls back to a non-empty local cache, then to embedded settings of any version. Error
 * comes back when neither exists, or at once when a version arrives but local storage has no
 * provider.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Repositories;
using Mobile.Infrastructure.Server.CId.GuiSettings;
using Mobile.Infrastructure.Server.GuiSettings;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    [Export(InstanceKind.PerApplicationSinglton, typeof(IGuiSettingsLoader))]
    public class GuiSettingsLoader : IGuiSettingsLoader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GuiSettingsLoader");
        private readonly IEmbeddedCrossBrokerGuiSettingsStorage _embeddedCrossBrokerGuiSettingsStorage;
        private readonly IInMemoryGuiSettingsSectionsProviderFactory _inMemoryGuiSettingsSectionsProviderFactory;
        private readonly ILocalCrossBrokerGuiSettingsStorage _localCrossBrokerGuiSettingsStorage;
        private readonly IRemoteGuiSettingsLoader _remoteGuiSettingsLoader;

        public GuiSettingsLoader(
            IRemoteGuiSettingsLoader remoteGuiSettingsLoader,
            ICIdGuiSettingsStorage cIdGuiSettingsStorage,
            IEmbeddedCrossBrokerGuiSettingsStorage embeddedCrossBrokerGuiSettingsStorage,
            ILocalCrossBrokerGuiSettingsStorage localCrossBrokerGuiSettingsStorage,
            IInMemoryGuiSettingsSectionsProviderFactory inMemoryGuiSettingsSectionsProviderFactory)
        {
            _remoteGuiSettingsLoader = remoteGuiSettingsLoader;
            _embeddedCrossBrokerGuiSettingsStorage = embeddedCrossBrokerGuiSettingsStorage;
            _localCrossBrokerGuiSettingsStorage = localCrossBrokerGuiSettingsStorage;
            _inMemoryGuiSettingsSectionsProviderFactory = inMemoryGuiSettingsSectionsProviderFactory;
        }

        /// <summary>
        /// Example: server version "5" with a non-empty local "5" returns local with no download;
        /// local "4" with embedded "5" returns embedded; if neither matches, the settings are
        /// downloaded.
        /// </summary>
        public async Task<Result<IGuiSettingsSectionsProvider>> LoadAsync(ICIdCommunicator cIdCommunicator, string immutableSimplifiedBrokerName, IPublicCancellationToken token)
        {
            var getVersionResult = await _remoteGuiSettingsLoader.GetVersionAsync(cIdCommunicator, immutableSimplifiedBrokerName, token);
            var getVersionSuccessResult = getVersionResult as Ok<string>;
            if (getVersionSuccessResult != null)
            {
                var remoteVersion = getVersionSuccessResult.Value;
                var localGuiSettingsSectionsProvider = _localCrossBrokerGuiSettingsStorage.GetSettingsSectionsProviderForBroker(immutableSimplifiedBrokerName);
                // A missing local provider ends the call with Error at once, without reaching the
                // cache or embedded fallbacks below.
                if (localGuiSettingsSectionsProvider == null)
                {
                    return new Error<IGuiSettingsSectionsProvider>();
                }
                _logger.Info("Try return local gui settings for {0} with version {1}", immutableSimplifiedBrokerName, remoteVersion);
                // An empty local provider never counts as current, even if its version string
                // equals the server's.
                if (!localGuiSettingsSectionsProvider.IsEmpty && remoteVersion == localGuiSettingsSectionsProvider.Version)
                {
                    _logger.Info("Return local gui settings for {0} with version {1}", immutableSimplifiedBrokerName, remoteVersion);
                    return new Ok<IGuiSettingsSectionsProvider>(localGuiSettingsSectionsProvider);
                }
                _logger.Info("Try return embedded gui settings for {0} with version {1}", immutableSimplifiedBrokerName, remoteVersion);
                IGuiSettingsSectionsProvider result;
                // Embedded settings are chosen here only when their Info version equals the server
                // version.
                if (_embeddedCrossBrokerGuiSettingsStorage.TryGetGuiSectionsProvider(immutableSimplifiedBrokerName, out result) &&
                    remoteVersion == result.NotNull().Info.NotNull().Version)
                {
                    _logger.Info("Return embedded gui settings for {0} with version {1}", immutableSimplifiedBrokerName, remoteVersion);
                    return new Ok<IGuiSettingsSectionsProvider>(result);
                }
                _logger.Info("Try load gui settings for {0} with version {1}", immutableSimplifiedBrokerName, remoteVersion);
                var getSettingsResult = await _remoteGuiSettingsLoader.GetSettingsAsync(cIdCommunicator, immutableSimplifiedBrokerName, token);
                var getSettingsSuccessResult = getSettingsResult as Ok<GUISettings>;
                if (getSettingsSuccessResult != null)
                {
                    // Stores the download under the server version, so a later call with that
                    // version can return it from the local check.
                    return await TryToStoreLoadedSettings(localGuiSettingsSectionsProvider, remoteVersion, getSettingsSuccessResult.Value);
                }
            }
            // Reached after a failed version request or a failed download; versions are no longer
            // compared, so older settings are returned rather than none.
            var cachedGuiSettingsSectionsProvider = _localCrossBrokerGuiSettingsStorage.GetSettingsSectionsProviderForBroker(immutableSimplifiedBrokerName);
            if (cachedGuiSettingsSectionsProvider != null)
            {
                // The cached provider is loaded if needed before its emptiness is checked.
                cachedGuiSettingsSectionsProvider.LoadIfRequired();
                if (!cachedGuiSettingsSectionsProvider.IsEmpty)
                {
                    return new Ok<IGuiSettingsSectionsProvider>(cachedGuiSettingsSectionsProvider);
                }
            }
            IGuiSettingsSectionsProvider embeddedGuiSettings;
            // Embedded settings of any version are the last source before Error.
            if (_embeddedCrossBrokerGuiSettingsStorage.TryGetGuiSectionsProvider(immutableSimplifiedBrokerName, out embeddedGuiSettings))
            {
                return new Ok<IGuiSettingsSectionsProvider>(embeddedGuiSettings);
            }
            return new Error<IGuiSettingsSectionsProvider>();
        }

        private async Task<Result<IGuiSettingsSectionsProvider>> TryToStoreLoadedSettings(
            ILocalGuiSettingsSectionsProvider localGuiSettingsSectionsProvider,
            string remoteVersion,
            GUISettings guiSettings)
        {
            // A storing failure does not lose the download: the same settings and version are
            // still returned through an in-memory provider.
            try
            {
                await localGuiSettingsSectionsProvider.StoreAsync(remoteVersion, guiSettings);
                return new Ok<IGuiSettingsSectionsProvider>(localGuiSettingsSectionsProvider);
            }
            catch (System.IO.IOException ex)
            {
                _logger.Info(ex);
                return CreateSuccessInMemoryResult(remoteVersion, guiSettings);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex);
                return CreateSuccessInMemoryResult(remoteVersion, guiSettings);
            }
        }

        private Ok<IGuiSettingsSectionsProvider> CreateSuccessInMemoryResult(string remoteVersion, GUISettings guiSettings)
        {
            return new Ok<IGuiSettingsSectionsProvider>(_inMemoryGuiSettingsSectionsProviderFactory.Create(guiSettings, remoteVersion));
        }
    }
}
