/*
 * Contract for asking Facebook sign-in for a token, asynchronously.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public interface IFacebookTokenProvider
    {
        Task<RequestExternalTokenResult> RequestToken();
    }
}
