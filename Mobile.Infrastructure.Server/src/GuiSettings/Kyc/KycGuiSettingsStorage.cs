/*
 * Keeps the KYC GUI settings as one UTF-8 JSON file in the Kyc subfolder of the GUI settings
 * folder, with the file name passed through the version-related name provider. The constructor
 * reads that file at once, so SettingsInfo is set before any caller sees the object. A missing,
 * unreadable or unparsable file gives default settings instead of an error. Store writes the new
 * settings and replaces SettingsInfo, and Version always reflects the in-memory SettingsInfo
 * rather than the file.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Core.GuiSettings.Kyc;
using Core.Tools.Application.Instrumentation.Log;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.FileManagement;
using Mobile.Domain.Application;
using Mobile.Domain.JsonSerialization;
using Mobile.Infrastructure.Server.PersistingMechanism.Version;


namespace Mobile.Infrastructure.Server.GuiSettings.Kyc
{
    [Export(typeof(IKycGuiSettingsStorage))]
    public class KycGuiSettingsStorage : IKycGuiSettingsStorage
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KycGuiSettingsStorage");
        private const string JsonPostfix = ".json";
        private const string KycGuiSettingsFolder = "Kyc";
        private const string KycGuiSettingsBaseFileName = "KycGuiSettingsInfo";

        private readonly IApplicationSettingsFolderPathService _applicationSettingsFolderPathService;
        private readonly IFileService _fileService;
        private readonly IJsonSerializationService _jsonSerializationService;
        private readonly IVersionRelatedFileNameProvider _versionRelatedFileNameProvider;

        public KycGuiSettingsStorage(IFileService fileService, 
                                     IApplicationSettingsFolderPathService applicationSettingsFolderPathService,                                      
                                     IVersionRelatedFileNameProvider versionRelatedFileNameProvider,
                                     IJsonSerializationService jsonSerializationService)
        {
            _applicationSettingsFolderPathService = applicationSettingsFolderPathService;
            _fileService = fileService;            
            _versionRelatedFileNameProvider = versionRelatedFileNameProvider;
            _jsonSerializationService = jsonSerializationService;
            // Performs synchronous file I/O during construction. Failures inside the try block are
            // logged and replaced by defaults, but errors raised while building the path or
            // checking that the file exists are not caught.
            SettingsInfo = LoadSettingsFromJsonOrDefault();
        }

        public string Version => SettingsInfo.Version;
        public KycGuiSettingsInfo SettingsInfo { get; private set; }

        public async Task Store(KycGuiSettingsInfo settings)
        {
            var kycSettingsFolder = GetKycSettingsFolder();
            // If the directory cannot be ensured, nothing is written and only a warning is logged.
            // SettingsInfo below still changes, so memory and disk can disagree until a later
            // Store succeeds.
            if (_fileService.CreateDirectoryIfNeeded(kycSettingsFolder))
            {
                var json = _jsonSerializationService.Serialize(settings);
                await _fileService.WriteAllBytesAsync(GetSettingsFilePathJson(), Encoding.UTF8.GetBytes(json));
            } else    
            {
                _logger.Warn($"Cannot store kyc settings because cannot create directory {kycSettingsFolder}");
            }

            SettingsInfo = settings;
        }

        private KycGuiSettingsInfo LoadSettingsFromJsonOrDefault()
        {
            var filePath = GetSettingsFilePathJson();
            if (!_fileService.FileExists(filePath))
            {
                return CreateDefaultSettingsInfo();
            }
            try
            {
                var bytes = _fileService.ReadAllBytes(filePath);
                var json = Encoding.UTF8.GetString(bytes);
                // Any exception from reading, decoding, deserializing or NotNull goes to the catch
                // below.
                return _jsonSerializationService.Deserialize<KycGuiSettingsInfo>(json).NotNull();
            }
            catch (Exception e)
            {
                _logger.InfoException(e, "Cannot deserialize KycGuiSettingsInfo from json");
                return CreateDefaultSettingsInfo();
            }
        }

        private string GetKycSettingsFolder()
        {
            return Path.Combine(_applicationSettingsFolderPathService.GetGUISettingsFolder(), KycGuiSettingsFolder);
        }

        private string GetSettingsFilePathJson()
        {
            // Builds <GUI settings folder>/Kyc/<versioned name>.json, where the versioned name is
            // whatever WithVersion returns for "KycGuiSettingsInfo". The extension is appended
            // after Path.Combine, so it joins the file name rather than forming a new segment.
            return Path.Combine(GetKycSettingsFolder(), _versionRelatedFileNameProvider.WithVersion(KycGuiSettingsBaseFileName)) + JsonPostfix;
        }

        /// <summary>
        /// The default holds an empty KycGuiSettings and leaves Version at whatever
        /// KycGuiSettingsInfo initializes it to.
        /// </summary>
        private static KycGuiSettingsInfo CreateDefaultSettingsInfo()
        {
            return new KycGuiSettingsInfo
            {
                Settings = new KycGuiSettings()
            };
        }
    }
}
