namespace Mobile.Infrastructure.Server.CreateAccount
{
    public class CreateLiveTraderAccountService : ICreateLiveTraderAccountService
    {
    }
}
