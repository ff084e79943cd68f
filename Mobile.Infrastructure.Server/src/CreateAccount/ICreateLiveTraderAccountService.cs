/*
 * Marks the creation service that makes live accounts, apart from demo ones.
 */
namespace Mobile.Infrastructure.Server.CreateAccount
{
    public interface ICreateLiveTraderAccountService : ICreateTraderAccountService
    {
    }
}
