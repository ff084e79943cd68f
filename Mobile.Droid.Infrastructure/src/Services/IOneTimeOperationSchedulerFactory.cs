/*
 * Creates one-time operation schedulers, each given a label for its logs.
 */
namespace Mobile.Droid.Infrastructure.Services
{
  public interface IOneTimeOperationSchedulerFactory
  {
    IOneTimeOperationScheduler Create(string labelForLogs);
  }
}
