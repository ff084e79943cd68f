/*
 * Immutable pair of profile URLs, plain and with token; unlike the other link holders, it
 * implements no interface.
 */
namespace Mobile.Domain.Application.Configuration.Elronex
{
    public class ProfileInfo
    {
        public ProfileInfo(string url, string urlWithToken)
        {
            Url = url;
            UrlWithToken = urlWithToken;
        }

        public string Url { get; }
        public string UrlWithToken { get; }
    }
}
