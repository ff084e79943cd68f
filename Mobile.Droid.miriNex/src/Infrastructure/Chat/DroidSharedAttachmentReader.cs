/*
 * Loads files that other apps share by content URI string. GetFile first checks a single-use
 * cache. On a miss it reads the display name and the full content through the content resolver,
 * caches the result, and returns it. Any failure along the way is logged and yields null. Because
 * a cache hit removes the entry, a URI alternates: the first call loads and caches it, the second
 * returns the cached copy, and the third loads it again. IsOctetStream only compares the URI's
 * detected MIME type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Database;
using Android.Net;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services;
using Uri = Android.Net.Uri;
using File = Mobile.Domain.Services.Files.File;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidSharedAttachmentReader : IDroidSharedAttachmentReader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidSharedAttachmentReader");
        private readonly ContentResolver _contentResolver;
        private readonly IMimeTypeDetectionService _mimeTypeDetectionService;
        /// <summary>
        /// Cache keyed by the URI string. Each entry is handed out at most once and then removed.
        /// </summary>
        private readonly Dictionary<string, IFile> _singleUseCache = new Dictionary<string, IFile>();

        public DroidSharedAttachmentReader(
            IDroidApplication droidApplication,
            IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
            // The null-forgiving operator assumes the application's ContentResolver is non-null,
            // so no check is made.
            _contentResolver = droidApplication.ContentResolver!;
        }

        public IFile? GetFile(string uri)
        {
            var fileFromCache = GetFromCache(uri);
            if (fileFromCache != null)
            {
                return fileFromCache;
            }

            return GetFromContentResolver(uri);
        }

        public bool IsOctetStream(string uri)
        {
            var parsedUri = ParseUri(uri);
            // The comparison is an exact string match: a null or different MIME type gives false.
            return _mimeTypeDetectionService.GetMimeTypeFromUri(parsedUri) ==
                   "application/octet-stream";
        }

        private IFile? GetFromCache(string uri)
        {
            // On a miss, TryGetValue leaves file null, so the method returns null and the caller
            // falls through to loading.
            if (_singleUseCache.TryGetValue(uri, out var file))
            {
                _singleUseCache.Remove(uri);
            }

            return file;
        }

        private IFile? GetFromContentResolver(string uri)
        {
            // Parsing, name lookup, reading and caching all run inside one try, so a failure in
            // any of them returns null instead of throwing.
            try
            {
                var parsedUri = ParseUri(uri);
                var fileName = GetFileName(parsedUri);
                var fileData = GetFileData(parsedUri);
                var file = CreateFile(fileName, fileData);

                // This is reached only after a cache miss for the same key, so when calls come one
                // at a time, Dictionary.Add does not meet a duplicate key.
                AddToCache(uri, file);

                return file;
            }
            catch (Exception ex)
            {
                // The warning keeps the exception and URI, and a separate, more general error
                // entry follows it.
                _logger.Warn(ex, $"Exception on load file by uri: [{uri}]");
                _logger.Error($"Could not load a file for sharing from other apps");
                return null;
            }
        }

        private Uri ParseUri(string uri)
        {
            var parsedUri = Uri.Parse(uri);
            if (parsedUri == null)
            {
                throw new Exception("Could not parse uri");
            }

            return parsedUri;
        }

        private string GetFileName(Uri uri)
        {
            try
            {
                return GetFileNameWithContentResolver(uri);
            }
            catch (Exception)
            {
                // The fallback takes the name from the URI path. If that yields nothing, the bare
                // throw rethrows the original content-resolver exception with its stack trace.
                _logger.Info("CTXM-9019 Could not get file name with contentResolver, will try to extract name from uri");

                var fileNameFromUri = GetFileNameFromUri(uri);
                if (fileNameFromUri.HasChars())
                {
                    return fileNameFromUri;
                }

                throw;
            }
        }

        private string GetFileNameWithContentResolver(Uri uri)
        {
            ICursor? cursor = null;
            try
            {
                // Projects only the display-name column, with no selection, arguments or sort, and
                // reads the first row.
                cursor = _contentResolver.Query(
                    uri, 
                    new[] { "_display_name" } , 
                    null, 
                    null, 
                    null);

                if (cursor == null)
                {
                    throw new Exception("Could not query cursor");
                }

                var nameIndex = cursor.GetColumnIndex("_display_name");
                // An empty cursor fails MoveToFirst and reaches the throw below, which GetFileName
                // turns into the path fallback.
                if (cursor.MoveToFirst())
                {
                    var fileName = cursor.GetString(nameIndex);

                    if (fileName == null)
                    {
                        throw new Exception("Could not get file name from cursor");
                    }

                    return fileName;
                }

                throw new Exception("Could not get file name from cursor");
            }
            finally
            {
                // The finally block closes the cursor on every path, including all three throws.
                cursor?.Close();
            }
        }

        private string? GetFileNameFromUri(Uri uri)
        {
            if (uri.Path == null)
            {
                return null;
            }
            
            // Java.IO.File is only used to take the last path segment as the name, and the using
            // statement releases the Java object.
            using var file = new Java.IO.File(uri.Path);

            var fileName = file.Name;
            if (fileName.HasChars())
            {
                var extension = GetExtensionFromUri(uri);
                // A name is only returned when its extension is known, and the extension is
                // appended unless the name already ends with it. A name that has no known
                // extension yields null here.
                if (extension.HasChars())
                {
                    // Example: path "/x/report" with MIME type application/pdf, and so extension
                    // "pdf", gives "report.pdf", while "/x/report.pdf" stays unchanged.
                    if (!fileName.EndsWith(extension))
                    {
                        fileName = $"{fileName}.{extension}";
                    }
                    _logger.Info("HandleIntent fileName: " + fileName);
                    return fileName;
                }
            }

            return null;
        }

        private string? GetExtensionFromUri(Uri uri)
        {
            var mimeType = _mimeTypeDetectionService.GetMimeTypeFromUri(uri);
            if (!mimeType.HasChars())
            {
                return null;
            }

            // The null-forgiving operator is justified by the HasChars check above.
            return _mimeTypeDetectionService.GetExtensionFromMimeType(mimeType!);
        }

        private byte[] GetFileData(Uri uri)
        {
            // The whole content is copied into memory, so the size of the shared file is bounded
            // only by available memory. Both streams are disposed on return or throw.
            using var inputStream = _contentResolver.OpenInputStream(uri);

            if (inputStream == null)
            {
                throw new Exception("Could not open input stream");
            }

            using var stream = new MemoryStream();
            inputStream.CopyTo(stream);

            return stream.ToArray();
        }

        private static File CreateFile(string fileName, byte[] fileData)
        {
            return new File(fileName, fileData);
        }

        private void AddToCache(string uri, IFile file)
        {
            _singleUseCache.Add(uri, file);
        }
    }
}
