/*
 * Immutable holder of two deposit URL strings, exposed unchanged through IDepositInfo exactly as
 * they were passed in.
 */
namespace Mobile.Domain.Application.Configuration.Elronex
{
    public class DepositInfo : IDepositInfo
    {
        public DepositInfo(string urlWithToken, string frameUrlWithToken)
        {
            UrlWithToken = urlWithToken;
            FrameUrlWithToken = frameUrlWithToken;
        }
        
        public string UrlWithToken { get; }
        public string FrameUrlWithToken { get; }
    }
}
