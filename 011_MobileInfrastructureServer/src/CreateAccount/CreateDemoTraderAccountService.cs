namespace Mobile.Infrastructure.Server.CreateAccount
{
    public class CreateDemoTraderAccountService : ICreateDemoTraderAccountService
    {
    }
}
