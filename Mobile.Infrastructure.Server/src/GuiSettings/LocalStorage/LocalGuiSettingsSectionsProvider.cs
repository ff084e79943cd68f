/*
 * Keeps one broker's GUI settings on disk as separate UTF-8 JSON files, one per section, plus an
 * info file that records format, version and broker name. Every path comes from
 * IGuiSettingsJsonPathService for the broker name fixed at construction. LoadIfRequired runs once:
 * it marks the store empty unless every expected file exists, otherwise reads Version from the
 * info file, and in every outcome completes the task returned by InitializationTask. GetSection
 * reads a single section on demand through a type-to-path map. StoreAsync checks the broker,
 * writes all sections concurrently and writes the info file last.
 */
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.ChartSettings;
using Core.GuiSettings.Model.PELLARO;
using Core.GuiSettings.Model.FundsManagement;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.FileManagement;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.JsonSerialization;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.GuiSettings.LocalStorage
{
    public class LocalGuiSettingsSectionsProvider : ILocalGuiSettingsSectionsProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("LocalGuiSettingsSectionsProvider");

        /// <summary>
        /// Static map from each section type that GetSection accepts to the path getter for that
        /// type. It lists 15 types, and because the broker name is supplied at call time, every
        /// instance can share it. Any type not listed is rejected by GetSection.
        /// </summary>
        private static readonly Dictionary<Type, Func<IGuiSettingsJsonPathService, string, string>> _map = new Dictionary<Type, Func<IGuiSettingsJsonPathService, string, string>>
        {
            {typeof(CreateDemoAccountSettingsSection), (service, brokerName) => service.GetCreateDemoAccount(brokerName) },
            {typeof(CreateLiveAccountSettingsSection), (service, brokerName) => service.GetCreateLiveAccount(brokerName) },
            {typeof(ChartsSettingsSection), (service, brokerName) => service.GetCharts(brokerName) },
            {typeof(FundsManagementSettingsSection), (service, brokerName) => service.GetFundsManagement(brokerName) },
            {typeof(PELLAROSettingsSection), (service, brokerName) => service.GetPELLARO(brokerName) },
            {typeof(LeveragesSettingsSection), (service, brokerName) => service.GetLeverages(brokerName) },
            {typeof(LanguageSettingsSection), (service, brokerName) => service.GetLanguage(brokerName) },
            {typeof(ProfileManagementSettingsSection), (service, brokerName) => service.GetProfileManagement(brokerName) },
            {typeof(IntroducingBrokersSettingsSection), (service, brokerName) => service.GetPartners(brokerName) },
            {typeof(JurisdictionSection), (service, brokerName) => service.GetJurisdiction(brokerName) },
            {typeof(PopularMarketsPerCountrySettingsSection), (service, brokerName) => service.GetPopularMarketsPerCountry(brokerName) },
            {typeof(LiveDepositCurrenciesSettingsSection), (service, brokerName) => service.GetLiveDepositCurrencies(brokerName) },
            {typeof(DemoDepositCurrenciesSettingsSection), (service, brokerName) => service.GetDemoDepositCurrencies(brokerName) },
            {typeof(ContactInformation), (service, brokerName) => service.GetContactInformation(brokerName) },
            {typeof(BrokerOAuthSettingsSection), (service, brokerName) => service.GetBrokerOAuth(brokerName) }
        };

        private readonly IFileService _fileService;
        private readonly IGuiSettingsJsonPathService _guiSettingsJsonPathService;
        private readonly string _immutableSimplifiedBrokerName;
        /// <summary>
        /// LoadIfRequired completes this once with a null result. Its outcome never reports load
        /// errors, because those are caught and folded into IsEmpty.
        /// </summary>
        private readonly TaskCompletionSource<object> _initializationTaskCompletionSource;
        private readonly IJsonSerializationService _jsonSerializationService;

        /// <summary>
        /// Cached info section, filled lazily by Info or directly by StoreGuiSettingsInfo.
        /// </summary>
        private GUISettingsInfo _info;
        /// <summary>
        /// Guards LoadIfRequired so the completion source is set only once, since a second
        /// SetResult would throw.
        /// </summary>
        private bool _isLoaded;

        public LocalGuiSettingsSectionsProvider(IGuiSettingsJsonPathService guiSettingsJsonPathService, IFileService fileService, IJsonSerializationService serializationService, string immutableSimplifiedBrokerName)
        {
            _fileService = fileService;
            _jsonSerializationService = serializationService;
            _guiSettingsJsonPathService = guiSettingsJsonPathService;
            _immutableSimplifiedBrokerName = immutableSimplifiedBrokerName;
            _initializationTaskCompletionSource = new TaskCompletionSource<object>();
            // Stays empty until LoadIfRequired reads the stored info or Update assigns a new
            // version.
            Version = string.Empty;
        }

        public ISettingsSection GetSection(Type sectionType)
        {
            // An unlisted type throws ArgumentOutOfRangeException naming that type, before any
            // file is accessed.
            if (!_map.TryGetValue(sectionType, out var pathGetterFunc))
            {
                throw new ArgumentOutOfRangeException(nameof(sectionType), "Missing section for " + sectionType.FullName);
            }

            // Any exception from reading or parsing reaches the caller, and IsEmpty is not checked
            // first.
            var path = pathGetterFunc(_guiSettingsJsonPathService, _immutableSimplifiedBrokerName);
            var bytes = _fileService.ReadAllBytes(path);
            var json = Encoding.UTF8.GetString(bytes);
            // Deserializes into the runtime section type and then casts, so each type in the map
            // must implement ISettingsSection or the cast throws.
            return (ISettingsSection) _jsonSerializationService.Deserialize(json, sectionType);
        }

        public GUISettingsInfo Info
        {
            get
            {
                // The info file is read on first access only. A null result leaves the cache
                // empty, so the next access reads the file again.
                return _info ?? (_info = LoadGuiSettingsInfo());
            }
        }
        public string Version { get; private set; }
        public bool IsEmpty { get; private set; }

        /// <summary>
        /// Callers can await this to learn that LoadIfRequired has finished. It stays incomplete
        /// until that first call.
        /// </summary>
        public Task InitializationTask()
        {
            return _initializationTaskCompletionSource.Task;
        }

        public async Task StoreAsync(string version, GUISettings settings)
        {
            _logger.Info("Start store gui settings for {0} with ImmutableSimplifiedBrokerName {1}", _immutableSimplifiedBrokerName, settings.ImmutableSimplifiedBrokerName);

            // The check runs before any write, so a mismatched broker leaves existing files and
            // Version untouched.
            if (settings.ImmutableSimplifiedBrokerName != _immutableSimplifiedBrokerName)
            {
                throw new InvalidOperationException("Broker names should match.");
            } 

            await Update(version, settings);
        }

        public void LoadIfRequired()
        {
            if (_isLoaded)
            {
                return;
            }

            try
            {
                // A single missing expected file makes the store empty. For example, a store whose
                // Charts file is absent reports IsEmpty even when the info file is intact.
                IsEmpty = !HasStoredVersion();

                if (IsEmpty)
                {
                    // Returning here still runs the finally block, so the initialization task
                    // completes for an empty store too.
                    return;
                }

                // Reading Info loads and parses the info file. If that throws, the catch marks the
                // store empty and Version keeps its previous value.
                Version = Info.Version;
            }
            catch (Exception e)
            {
                IsEmpty = true;
                _logger.Warn(e, "Cannot load Local GUI Settings");
            }
            finally
            {
                _isLoaded = true;
                // Runs on success, on an empty store and on failure, so awaiting
                // InitializationTask never hangs once LoadIfRequired has been called.
                _initializationTaskCompletionSource.SetResult(null);
            }
        }

        /// <summary>
        /// Short-circuiting check over 17 paths, the info file plus the 16 section files that
        /// Update writes. It stops at the first missing file.
        /// </summary>
        private bool HasStoredVersion()
        {
            return _fileService.FileExists(_guiSettingsJsonPathService.GetInfo(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetCreateDemoAccount(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetCreateLiveAccount(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetCharts(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetFundsManagement(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetPELLARO(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetLeverages(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetLanguage(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetProfileManagement(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetPartners(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetJurisdiction(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetPopularMarketsPerCountry(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetContactInformation(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetDepositCurrencies(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetLiveDepositCurrencies(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetBrokerOAuth(_immutableSimplifiedBrokerName)) &&
                   _fileService.FileExists(_guiSettingsJsonPathService.GetDemoDepositCurrencies(_immutableSimplifiedBrokerName));
        }

        private GUISettingsInfo LoadGuiSettingsInfo()
        {
            var bytes = _fileService.ReadAllBytes(_guiSettingsJsonPathService.GetInfo(_immutableSimplifiedBrokerName));
            var json = Encoding.UTF8.GetString(bytes);
            return _jsonSerializationService.Deserialize<GUISettingsInfo>(json);
        }

        private async Task StoreGuiSettingsInfo(string path, GUISettingsInfo info)
        {
            // The cache is replaced before the write, so Info returns the new values even if the
            // write below fails.
            _info = info;
            var json = _jsonSerializationService.Serialize(info);
            await _fileService.WriteAllBytesAsync(path, Encoding.UTF8.GetBytes(json));
        }

        private async Task Update(string version, GUISettings guiSettings)
        {
            // Version changes before any write. If a write then fails, the property already
            // reports the new version while the info file still holds the old one.
            Version = version;
            // All 16 section writes run concurrently. If any of them faults, the await throws and
            // the info file is not rewritten.
            await Task.WhenAll(
                Store(_guiSettingsJsonPathService.GetCreateDemoAccount(_immutableSimplifiedBrokerName), guiSettings.CreateDemoAccount),
                Store(_guiSettingsJsonPathService.GetCreateLiveAccount(_immutableSimplifiedBrokerName), guiSettings.CreateLiveAccount),
                Store(_guiSettingsJsonPathService.GetCharts(_immutableSimplifiedBrokerName), guiSettings.Charts),
                Store(_guiSettingsJsonPathService.GetFundsManagement(_immutableSimplifiedBrokerName), guiSettings.FundsManagement),
                Store(_guiSettingsJsonPathService.GetPELLARO(_immutableSimplifiedBrokerName), guiSettings.PELLARO),
                Store(_guiSettingsJsonPathService.GetLeverages(_immutableSimplifiedBrokerName), guiSettings.Leverages),
                Store(_guiSettingsJsonPathService.GetDepositCurrencies(_immutableSimplifiedBrokerName), guiSettings.DepositCurrencies),
                Store(_guiSettingsJsonPathService.GetLiveDepositCurrencies(_immutableSimplifiedBrokerName), guiSettings.LiveDepositCurrenciesSettingsSection),
                Store(_guiSettingsJsonPathService.GetDemoDepositCurrencies(_immutableSimplifiedBrokerName), guiSettings.DemoDepositCurrenciesSettingsSection),
                Store(_guiSettingsJsonPathService.GetLanguage(_immutableSimplifiedBrokerName), guiSettings.Language),
                Store(_guiSettingsJsonPathService.GetProfileManagement(_immutableSimplifiedBrokerName), guiSettings.ProfileManagement),
                Store(_guiSettingsJsonPathService.GetPartners(_immutableSimplifiedBrokerName), guiSettings.IntroducingBrokers),
                Store(_guiSettingsJsonPathService.GetJurisdiction(_immutableSimplifiedBrokerName), guiSettings.Jurisdiction),
                Store(_guiSettingsJsonPathService.GetPopularMarketsPerCountry(_immutableSimplifiedBrokerName), guiSettings.PopularMarketsPerCountry),
                Store(_guiSettingsJsonPathService.GetBrokerOAuth(_immutableSimplifiedBrokerName), guiSettings.BrokerOAuth),
                Store(_guiSettingsJsonPathService.GetContactInformation(_immutableSimplifiedBrokerName), guiSettings.ContactInformation)

            );
            // The info file is written only after every section write has finished.
            await StoreGuiSettingsInfo(_guiSettingsJsonPathService.GetInfo(_immutableSimplifiedBrokerName), GetInfoSection(version, guiSettings));
        }

        private static GUISettingsInfo GetInfoSection(string version, GUISettings settings)
        {
            // Records the version passed to StoreAsync, while format and broker name are copied
            // from the settings themselves.
            return new GUISettingsInfo {Format = settings.Format, Version = version, ImmutableSimplifiedBrokerName = settings.ImmutableSimplifiedBrokerName};
        }

        private async Task Store(string path, ISettingsSection section)
        {
            // A null section is skipped, so its file keeps any previous contents or stays absent.
            // An absent file makes HasStoredVersion return false on a later load.
            if (section == null)
            {
                return;
            }
            var json = _jsonSerializationService.Serialize(section);
            // Logs the full serialized section at Info level for every write.
            _logger.Info("Store: {0},json:{1}", path, json);
            await _fileService.WriteAllBytesAsync(path, Encoding.UTF8.GetBytes(json));
        }
    }
}
