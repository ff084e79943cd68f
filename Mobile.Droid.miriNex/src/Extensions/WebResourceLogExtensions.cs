using Android.Webkit;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>One-line log text for the requests, responses and errors a web view reports; null gives "null".</summary>
    public static class WebResourceLogExtensions
    {
        public static string FormatForLog(this IWebResourceRequest request) =>
            request == null ? "null" : $"{request.Method} {request.Url} (main frame: {request.IsForMainFrame})";

        public static string FormatForLog(this WebResourceResponse response) =>
            response == null ? "null" : $"{response.StatusCode} {response.ReasonPhrase} ({response.MimeType})";

        public static string FormatForLog(this WebResourceError error) =>
            error == null ? "null" : $"{error.ErrorCode}: {error.Description}";
    }
}
