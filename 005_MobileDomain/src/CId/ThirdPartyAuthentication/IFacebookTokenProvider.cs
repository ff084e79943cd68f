using System;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public interface IFacebookTokenProvider
    {
    }
}
