using System;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public class RequestExternalTokenResult
    {
    }
}
