using System;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    public interface IFollowerCurrencyNameValueSource
    {
    }
}
