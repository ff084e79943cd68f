using Android.Webkit;
using Mobile.Droid.miriNex.Infrastructure;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Services
{
    /// <summary>
    /// The type a content provider gives for a uri, else the one its file extension maps to; and the extension
    /// for a type, from the system's MIME type map.
    /// </summary>
    public class MimeTypeDetectionService : IMimeTypeDetectionService
    {
        private readonly IDroidApplication _droidApplication;

        public MimeTypeDetectionService(IDroidApplication droidApplication)
        {
            _droidApplication = droidApplication;
        }

        public string GetMimeTypeFromUri(Uri uri)
        {
            return _droidApplication.ContentResolver.GetType(uri)
                   ?? MimeTypeMap.Singleton.GetMimeTypeFromExtension(MimeTypeMap.GetFileExtensionFromUrl(uri.ToString()));
        }

        public string GetExtensionFromMimeType(string mimeType)
        {
            return MimeTypeMap.Singleton.GetExtensionFromMimeType(mimeType);
        }
    }
}
