// Stand-in for the Android API: Android.Webkit.MimeTypeMap, the system's map between file extensions and MIME types
// (here a small table of common types).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        private static readonly Dictionary<string, string> _types = new Dictionary<string, string>
        {
            { "txt", "text/plain" }, { "html", "text/html" }, { "csv", "text/csv" }, { "json", "application/json" },
            { "pdf", "application/pdf" }, { "zip", "application/zip" }, { "png", "image/png" }, { "jpg", "image/jpeg" },
            { "gif", "image/gif" }, { "webp", "image/webp" }, { "mp4", "video/mp4" }
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        /// <summary>
        /// Android gives an empty string when the file name holds characters outside letters,
        /// digits and _.-()%; this stub accepts any name.
        /// </summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            var path = url?.Split('?', '#')[0] ?? string.Empty;
            var name = path.Substring(path.LastIndexOf('/') + 1);
            var dot = name.LastIndexOf('.');
            return dot < 0 ? string.Empty : name.Substring(dot + 1);
        }

        public string GetMimeTypeFromExtension(string extension) =>
            extension != null && _types.TryGetValue(extension.ToLowerInvariant(), out var type) ? type : null;

        public string GetExtensionFromMimeType(string mimeType) =>
            _types.FirstOrDefault(t => t.Value.Equals(mimeType, StringComparison.OrdinalIgnoreCase)).Key;
    }
}
