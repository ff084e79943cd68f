using JetBrains.Annotations;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    /// <summary>
    /// Plain and frame links, each with and without a token; ElronexBrokerInfo holds one for demo and
    /// one for live.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class OpenAccountInfo : IOpenAccountInfo
    {
        public OpenAccountInfo(string url, string frameUrl, string urlWithToken, string frameUrlWithToken)
        {
            Url = url;
            FrameUrl = frameUrl;
            UrlWithToken = urlWithToken;
            FrameUrlWithToken = frameUrlWithToken;
        }
        
        public string Url { get; }
        public string FrameUrl { get; }
        public string UrlWithToken { get; }
        public string FrameUrlWithToken { get; }
    }
}
