/*
 * Wraps System.IO file and directory calls and adds a write path that tolerates a crash mid-write.
 * WriteAllBytesSafeAsync writes to a "~temp" sibling first and only then replaces the target, and
 * the Safe readers call EnsureTempFileDoesNotExist first, so a leftover temp file is promoted or
 * discarded before the read. The Try methods run through SafeExecute and swallow every exception,
 * while CreateDirectoryIfNeeded reports IO and access failures as false. The GZip text helpers
 * read and write UTF-8 through a compression stream.
 */
#nullable disable
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Threading;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

namespace Core.Tools.FileManagement
{
    public class FileService : IFileService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FileService");

        public bool DirectoryExists(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        public bool CreateDirectoryIfNeeded(string directoryFullName)
        {
            // An existing directory counts as success and is left untouched.
            if (DirectoryExists(directoryFullName))
            {
                return true;
            }

            try
            {
                CreateDirectory(directoryFullName);
                return true;
            }
            catch (IOException exception)
            {
                // Only IOException and UnauthorizedAccessException become false; other exception
                // types propagate to the caller.
                _logger.InfoException(exception, "Failed to create directory, probably not enough space on disk");
                return false;
            }
            catch (UnauthorizedAccessException exception)
            {
                _logger.InfoException(exception, "Failed to create directory, unauthorized access");
                return false;
            }
        }

        public void TryDeleteDirectory(string directoryFullName)
        {
            if (DirectoryExists(directoryFullName))
            {
                // Deletes recursively; any failure is swallowed, and a recursive delete that fails
                // partway may leave some contents behind.
                SafeExecute(() => Directory.Delete(directoryFullName, true));
            }
        }

        public void TryCleanDirectory(string directoryFullName)
        {
            // The delete and the create are guarded separately, so the create still runs after a
            // failed delete and the directory may keep its old contents.
            SafeExecute(() =>
            {
                if (DirectoryExists(directoryFullName))
                {
                    Directory.Delete(directoryFullName, true);
                }
            });

            SafeExecute(() => Directory.CreateDirectory(directoryFullName));
        }

        public void TryDeleteFile(string fullName)
        {
            // File.Delete does not throw for a missing file; other failures, such as a locked
            // file, are swallowed.
            SafeExecute(() => File.Delete(fullName));
        }

        public bool FileExists(string fullFilePath)
        {
            return File.Exists(fullFilePath);
        }

        public byte[] ReadAllBytes(string fullFileName)
        {
            return File.ReadAllBytes(fullFileName);
        }
        
        /// <summary>
        /// A leftover temp file means an earlier safe write did not finish. If the target is missing
        /// the temp file is moved into its place; otherwise it is deleted and the existing target is
        /// read as it is.
        /// </summary>
        public byte[] ReadAllBytesSafe(string fullFileName)
        {
            EnsureTempFileDoesNotExist(fullFileName);

            // If neither the target nor a temp file exists, this throws FileNotFoundException.
            return File.ReadAllBytes(fullFileName);
        }
        
        public Task<byte[]> ReadAllBytesAsync(string path)
        {
            return File.ReadAllBytesAsync(path);
        }
        
        public async Task<byte[]> ReadAllBytesSafeAsync(string path)
        {
            // Recovery runs outside the try, so its failures propagate without being logged here.
            EnsureTempFileDoesNotExist(path);

            try
            {
                return await File.ReadAllBytesAsync(path);
            }
            catch(Exception e)
            {
                _logger.DevError(e.Message + " while reading file " + path);
                throw;
            }
        }

        public Task WriteAllBytesAsync(string fullFileName, byte[] bytes, CancellationToken cancellationToken = default)
        {
            return File.WriteAllBytesAsync(fullFileName, bytes, cancellationToken);
        }
        
        /// <summary>
        /// Writes to a "~temp" sibling first, so the target is replaced only after a full write.
        /// The delete and move are not atomic: a crash between them leaves only the temp file,
        /// which the Safe readers then move into place.
        /// </summary>
        public async Task WriteAllBytesSafeAsync(string fullFileName, byte[] bytes, CancellationToken cancellationToken = default)
        {
            // For example, "data.bin" is first written as "data.bin~temp";
            // EnsureTempFileDoesNotExist builds the same suffix, so the two must change together.
            string tempFileName = fullFileName + "~temp";

            try
            {
                await File.WriteAllBytesAsync(tempFileName, bytes, cancellationToken);
            }
            catch(Exception e)
            {
                // Removes a partly written temp file so that a later Safe read does not promote it
                // over a missing target.
                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }

                string exceptionMessage = e.Message + " while writing file " + fullFileName + ". File was not written.";

                // Disk-full failures are logged at info level with the exception; other failures
                // log only the message through DevError.
                if (e.IsDiskFullException())
                {
                    _logger.InfoException(e, exceptionMessage);
                }
                else
                {
                    _logger.DevError(exceptionMessage);
                }

                throw;
            }

            // File.Move without overwrite throws when the destination exists, so the old target is
            // removed first.
            if (File.Exists(fullFileName))
            {
                File.Delete(fullFileName);
            }

            File.Move(tempFileName, fullFileName);
        }

        public string ReadGZipText(string fileName)
        {
            using (var fileStream = File.OpenRead(fileName))
            using (var decompress = new GZipStream(fileStream, CompressionMode.Decompress))
            using (var streamReader = new StreamReader(decompress, Encoding.UTF8))
                return streamReader.ReadToEnd();
        }

        public void WriteGZipText(string fileName, string content)
        {
            // File.Create truncates an existing file; disposing the writer, then the GZip stream,
            // then the file completes the compressed output.
            using (var fileStream = File.Create(fileName))
            using (var compress = new GZipStream(fileStream, CompressionMode.Compress))
            using (var streamWriter = new StreamWriter(compress, Encoding.UTF8))
            {
                streamWriter.Write(content);
                compress.Flush();
            }
        }

        public Task<string> ReadAllTextAsync(string fullPath, CancellationToken cancellationToken)
        {
            return File.ReadAllTextAsync(fullPath, cancellationToken);
        }

        public Task WriteAllTextAsync(string fullPath, string content, CancellationToken cancellationToken)
        {
            return File.WriteAllTextAsync(fullPath, content, cancellationToken);
        }
        
        public void WriteAllText(string fullPath, string content)
        {
            File.WriteAllText(fullPath, content);
        }

        public string EncodeFileName(string fileName)
        {
            // The string "\0" is enumerated as chars, so only NUL is excluded; each other invalid
            // character becomes % plus its three-digit code, for example '/' becomes "%047".
            foreach (char t in Path.GetInvalidFileNameChars().Except("\0"))
            {
                fileName = fileName.Replace(t.ToString(), string.Format("%{0:D3}", (byte)t));
            }

            return fileName;
        }

        private static void EnsureTempFileDoesNotExist(string fullPath)
        {
            string fullTempFileName = fullPath + "~temp";

            if (File.Exists(fullTempFileName))
            {
                DateTime creationTime = File.GetCreationTime(fullTempFileName);

                _logger.Info(
                    $"Temp file found on path: {fullTempFileName} created on {creationTime}.");

                // A missing target means the temp file is the only copy, so it is promoted; when
                // both exist, the target is kept and the temp file is discarded.
                if (!File.Exists(fullPath))
                {
                    File.Move(fullTempFileName, fullPath);
                    _logger.Info("Temp file restored");
                    return;
                }

                File.Delete(fullTempFileName);

                _logger.Info("Temp file deleted");

                _logger.Warn("Unexpected temp file found while reading.");
            }
        }

        private static void CreateDirectory(string directoryFullName)
        {
            // A plain file at the directory's path would make Directory.CreateDirectory throw
            // IOException, so it is deleted first.
            if (File.Exists(directoryFullName))
            {
                File.Delete(directoryFullName);
            }

            Directory.CreateDirectory(directoryFullName);
        }

        private static void SafeExecute(Action actionToExecute)
        {
            try
            {
                actionToExecute();
            }
            catch
            {
                // NA
            }
        }

        /// <summary>
        /// Calls that return a value, such as Directory.CreateDirectory, bind to this Func
        /// overload; their result is discarded.
        /// </summary>
        private static void SafeExecute<T>(Func<T> funcToExecute)
        {
            try
            {
                funcToExecute();
            }
            catch
            {
                // NA
            }
        }
    }
}
