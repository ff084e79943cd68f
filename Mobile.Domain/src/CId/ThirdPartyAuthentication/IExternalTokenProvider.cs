/*
 * Requests an external token asynchronously and returns a result object rather than a bare token.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public interface IExternalTokenProvider
    {
        Task<RequestExternalTokenResult> RequestToken();
    }
}
