/*
 * Writes bytes to a named file in a SharedFiles folder under the app cache directory. It returns
 * the URI that the file-provider wrapper gives for that path, or null if the folder cannot be
 * created.
 */
using System.IO;
using System.Threading.Tasks;
using Core.Tools.FileManagement;
using Mobile.Infrastructure.FileManagement;
using Mobile.Droid.Infrastructure.Services.FileProvider;

namespace Mobile.Droid.Infrastructure.Services.File
{
    public class TemporarySharedFilesService : ITemporarySharedFilesService
    {
        private readonly IAppDataDirectoryProvider _appDataDirectoryProvider;
        private readonly IFileProviderWrapper _fileProviderWrapper;
        private readonly IFileService _fileService;

        public TemporarySharedFilesService(
            IFileService fileService,
            IFileProviderWrapper fileProviderWrapper,
            IAppDataDirectoryProvider appDataDirectoryProvider)
        {
            _fileService = fileService;
            _fileProviderWrapper = fileProviderWrapper;
            _appDataDirectoryProvider = appDataDirectoryProvider;
        }

        public async Task<string?> CreateTemporaryFile(string fileName, byte[] data, bool overrideFile = false)
        {
            var sharedFilesDirectory = Path.Combine(_appDataDirectoryProvider.CacheDirectory, "SharedFiles");
            // When the directory cannot be made, nothing is written and null is returned.
            if (!_fileService.CreateDirectoryIfNeeded(sharedFilesDirectory))
                return null;

            var sharedFilePath = Path.Combine(sharedFilesDirectory, fileName);
            // An existing file is kept unless overrideFile is true. By default, a second call with
            // the same name but new data returns the URI of the old content.
            if (_fileService.FileExists(sharedFilePath) == false || overrideFile)
                await _fileService.WriteAllBytesAsync(sharedFilePath, data);

            return _fileProviderWrapper.GetUriForFile(sharedFilePath);
        }
    }
}
