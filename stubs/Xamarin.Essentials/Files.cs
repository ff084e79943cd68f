// Stand-in for Xamarin.Essentials: files handed between the app and the system (FileBase, FileResult, ReadOnlyFile,
// ShareFile) and the pickers (FilePicker, MediaPicker). This host has no picker or camera: picks end as cancelled.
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

    public static class FilePicker
    {
        /// <summary>No file picker here: returns null, as when the user cancels.</summary>
        public static Task<FileResult> PickAsync(PickOptions options = null) => Task.FromResult<FileResult>(null);
    }

    public static class MediaPicker
    {
        public static bool IsCaptureSupported => false;

        public static Task<FileResult> CapturePhotoAsync() =>
            Task.FromException<FileResult>(new FeatureNotSupportedException("No camera on this host."));

        /// <summary>No gallery here: returns null, as when the user cancels.</summary>
        public static Task<FileResult> PickPhotoAsync() => Task.FromResult<FileResult>(null);
    }
}
