/*
 * Immutable title plus two URL strings, exposed through IMyElronexInfo; the attribute stops
 * JetBrains code analysis from flagging its members as unused.
 */
using JetBrains.Annotations;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class MyElronexInfo : IMyElronexInfo
    {
        public MyElronexInfo(string title, string urlWithToken, string frameUrlWithToken)
        {
            Title = title;
            UrlWithToken = urlWithToken;
            FrameUrlWithToken = frameUrlWithToken;
        }
        
        public string Title { get; }
        public string UrlWithToken { get; }
        public string FrameUrlWithToken { get; }
    }
}
