namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    public class FollowerCurrencyNameValueSource : IFollowerCurrencyNameValueSource
    {
    }
}
