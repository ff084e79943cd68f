namespace Mobile.Domain.Copy.Followers.Account
{
    public class CopyAccountsBalanceUpdatingService : ICopyAccountsBalanceUpdatingService
    {
    }
}
