// Stand-in for Xamarin.Essentials: files handed between the app and the system (FileBase, FileResult, ReadOnlyFile,
// ShareFile) and the pickers (FilePicker, MediaPicker). This host has no picker or camera: a pick, or a photo taken, gets
// the file the host's user named for it (PickedFile, the runner's `pick` command), and with none named it ends as cancelled.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FileBase
    {
        public FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class FilePickerFileType
    {
        private readonly IDictionary<DevicePlatform, IEnumerable<string>> _fileTypes;

        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes)
        {
            _fileTypes = fileTypes;
        }
    }

    public class PickOptions
    {
        public FilePickerFileType FileTypes { get; set; }
    }

    /// <summary>The file the host's user hands the next pick (file, gallery or camera); each pick takes it once.</summary>
    public static class PickedFile
    {
        private static string _next;

        public static void NameNext(string path) => _next = path;

        /// <summary>The named file, or null (as when the user cancels) when none is named.</summary>
        internal static Task<FileResult> Take()
        {
            var path = System.Threading.Interlocked.Exchange(ref _next, null);
            return Task.FromResult(path == null ? null : new FileResult(path));
        }
    }

    public static class FilePicker
    {
        public static Task<FileResult> PickAsync(PickOptions options = null) => PickedFile.Take();
    }

    public static class MediaPicker
    {
        /// <summary>The stand-in camera: a capture answers with the named file, as the photo the user took.</summary>
        public static bool IsCaptureSupported => true;

        public static Task<FileResult> CapturePhotoAsync() => PickedFile.Take();

        public static Task<FileResult> PickPhotoAsync() => PickedFile.Take();
    }
}
