/*
 * Contract for asking Google sign-in for a token; the task yields either a token or an error.
 */
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public interface IGoogleTokenProvider
    {
        Task<RequestExternalTokenResult> RequestToken();
    }
}
