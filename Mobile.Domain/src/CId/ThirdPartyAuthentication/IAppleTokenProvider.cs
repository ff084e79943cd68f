/*
 * Contract for asking Apple sign-in for a token, asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public interface IAppleTokenProvider
    {
        Task<RequestExternalTokenResult> RequestToken();
    }
}
