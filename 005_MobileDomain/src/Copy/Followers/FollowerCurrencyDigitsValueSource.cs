namespace Mobile.Domain.Copy.Followers
{
    public class FollowerCurrencyDigitsValueSource : IFollowerCurrencyDigitsValueSource
    {
    }
}
