/*
 * Marks the creation service that makes demo accounts, apart from live ones.
 */
namespace Mobile.Infrastructure.Server.CreateAccount
{
    public interface ICreateDemoTraderAccountService : ICreateTraderAccountService
    {
    }
}
