/*
 * Persists each memento in its own file in the application settings directory, named by the
 * memento's identity. The saved content is a one-entry dictionary keyed by that same identity, and
 * loading reads the file back and picks that key out. A single IFileStorage is taken from the
 * factory once, at construction, and serves every call.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Mapper;
using Core.Tools.FileManagement;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    [Export(typeof(IMementoFileStorage))]
    public class MementoFileStorage : IMementoFileStorage
    {
        private readonly IApplicationSettingsFolderPathService _applicationSettingsFolderPathService;
        private readonly IFileService _fileService;
        private readonly IFileStorage _fileStorage;

        public MementoFileStorage(IFactory<IFileStorage> fileStorageFactory,
            IApplicationSettingsFolderPathService applicationSettingsFolderPathService, IFileService fileService)
        {
            _applicationSettingsFolderPathService = applicationSettingsFolderPathService;
            _fileService = fileService;
            _fileStorage = fileStorageFactory.Create();
        }

        /// <summary>
        /// Returns the entry stored under the identity inside that identity's file. When the key is
        /// absent, the out value is the default of DynamicVariantType; the ! only silences the
        /// nullability warning.
        /// </summary>
        public DynamicVariantType TryLoad(string identity)
        {
            var path = GetSettingsFilePath(identity);
            var fileStorage = _fileStorage.LoadStorageFrom(path);
            fileStorage.Storage.TryGetValue(identity, out var v);
            return v!;
        }

        /// <summary>
        /// Unlike TryLoad, this hands back the stored content as text from the file storage,
        /// without extracting the entry keyed by the identity.
        /// </summary>
        public bool TryLoadRawJson(string identity, out string? rawJson)
        {
            var path = GetSettingsFilePath(identity);
            return _fileStorage.TryLoadStorageAsRawJson(path, out rawJson);
        }

        public bool CheckIfFileExists(string identity)
        {
            var path = GetSettingsFilePath(identity);
            return _fileService.FileExists(path);
        }

        public Task SaveAsync(string identity, DynamicVariantType storage)
        {
            var path = GetSettingsFilePath(identity);
            // Wrapping the value under the identity key is what lets TryLoad find it again with
            // the same identity.
            var to = new Dictionary<string, DynamicVariantType> { { identity, storage } };
            return _fileStorage.SaveStorageToFile(path, to);
        }

        public void Remove(string identity)
        {
            var path = GetSettingsFilePath(identity);
            // Goes through the file service's TryDeleteFile; the outcome is not reported to the
            // caller.
            _fileService.TryDeleteFile(path);
        }

        /// <summary>
        /// The identity is used unchanged as the file name; for example, "Version" becomes the
        /// settings directory joined with Version via Path.Combine.
        /// </summary>
        private string GetSettingsFilePath(string identity) => Path.Combine(_applicationSettingsFolderPathService.GetSettingsDirectory(), identity);
    }
}
