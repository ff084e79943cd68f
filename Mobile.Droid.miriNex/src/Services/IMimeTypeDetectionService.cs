/*
 * Finds a Uri's MIME type, and the file extension for a MIME type.
 */
using Android.Net;

namespace Mobile.Droid.miriNex.Services
{
    public interface IMimeTypeDetectionService
    {
        string GetMimeTypeFromUri(Uri uri);

        string GetExtensionFromMimeType(string mimeType);
    }
}
