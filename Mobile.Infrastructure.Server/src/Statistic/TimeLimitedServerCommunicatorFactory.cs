/*
 * Declares TimeLimitedServerCommunicatorFactory as an ITimeLimitedServerCommunicatorFactory that
 * defines no members of its own.
 */
namespace Mobile.Infrastructure.Server.Statistic
{
    public class TimeLimitedServerCommunicatorFactory : ITimeLimitedServerCommunicatorFactory
    {
    }
}
