/*
 * Parses a URL and returns a tuple: whether a token was found, and the extracted token.
 */
namespace Mobile.ViewModels.CId.WebView
{
    public interface IOAuthTokenExtractor
    {
        (bool isTokenSuccessfullyExtracted, string extractedToken) TryGetToken(string url);
    }
}
