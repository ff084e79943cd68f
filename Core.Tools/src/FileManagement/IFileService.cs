/*
 * Declares file and directory operations on full paths: existence checks, directory creation,
 * deletion and cleaning, byte and text reads and writes in sync and async forms, GZip text, and
 * file name encoding. Safe variants sit beside the plain byte reads and writes.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Core.Tools.FileManagement
{
    public interface IFileService
    {
        bool DirectoryExists(string directoryPath);
        /// <summary>
        /// Returns a bool, unlike the Try-prefixed delete and clean methods, which return nothing.
        /// </summary>
        bool CreateDirectoryIfNeeded(string directoryFullName);
        void TryDeleteDirectory(string directoryFullName);
        void TryCleanDirectory(string directoryFullName);
        void TryDeleteFile(string fullName);
        bool FileExists(string fullFilePath);
        /// <summary>
        /// The byte writes let the cancellation token default to none, while the text read and
        /// async write require one.
        /// </summary>
        Task WriteAllBytesAsync(string fullFileName, byte[] bytes, CancellationToken cancellationToken = default);
        Task WriteAllBytesSafeAsync(string fullFileName, byte[] bytes, CancellationToken cancellationToken = default);
        byte[] ReadAllBytes(string fullFileName);
        byte[] ReadAllBytesSafe(string fullFileName);
        Task<byte[]> ReadAllBytesAsync(string path);
        Task<byte[]> ReadAllBytesSafeAsync(string path);
        string ReadGZipText(string fileName);
        void WriteGZipText(string fileName, string content);
        Task<string> ReadAllTextAsync(string fullPath, CancellationToken cancellationToken);
        Task WriteAllTextAsync(string fullPath, string content, CancellationToken cancellationToken);
        void WriteAllText(string fullPath, string content);
        string EncodeFileName(string fileName);
    }
}
