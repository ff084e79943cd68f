// Stand-in for the Android API: Android.Provider.MediaStore (the shared Downloads collection) and
// Android.Content.ContentValues. Here the Downloads collection is a folder under the app's data root
// (APP_DATA_ROOT, as for Xamarin.Essentials' FileSystem); ContentResolver.Insert adds files to it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Provider
{
    public static class MediaStore
    {
        public interface IMediaColumns
        {
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
        }

        public static class Downloads
        {
            public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/downloads");

            internal static string Folder
            {
                get
                {
                    var root = Environment.GetEnvironmentVariable("APP_DATA_ROOT")
                        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Mobile.Droid");
                    return Directory.CreateDirectory(Path.Combine(root, "Download")).FullName;
                }
            }
        }
    }
}

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void Put(string key, string value) => _values[key] = value;

        public string GetAsString(string key) => _values.TryGetValue(key, out var value) ? value : null;
    }
}
