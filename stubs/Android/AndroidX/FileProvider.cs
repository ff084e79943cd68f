// Stand-in for the Android API: AndroidX.Core.Content.FileProvider, which hands out content:// URIs for
// the app's own files under an authority declared in the manifest.
using Android.Content;

namespace AndroidX.Core.Content
{
    public static class FileProvider
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse("content://" + authority + "/" + System.Uri.EscapeDataString(file.Name));
    }
}
