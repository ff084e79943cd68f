/*
 * Implements an interface with no members and adds nothing of its own.
 */
namespace Mobile.Infrastructure.Server.Statistic
{
    public class StartingBalanceProvider : IStartingBalanceProvider
    {
    }
}
