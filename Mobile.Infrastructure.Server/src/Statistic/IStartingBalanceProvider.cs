/*
 * Declares no members; implementing it requires no code.
 */
namespace Mobile.Infrastructure.Server.Statistic
{
    public interface IStartingBalanceProvider
    {
    }
}
