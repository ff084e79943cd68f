using System;

namespace Mobile.Domain.Copy.Followers
{
    public interface IFollowerCurrencyDigitsValueSource
    {
    }
}
