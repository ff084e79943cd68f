/*
 * Starts main bootstrapper initialization by queuing its synchronous Initialize call on the main
 * thread's task factory.
 */
using Mobile.Domain.Async;
using Mobile.Infrastructure.Application.Startup.Main;

namespace Mobile.Droid.Infrastructure.Application
{
  public class DroidMainBootstrapperInitializationStrategy : IMainBootstrapperInitializationStrategy
  {
    private readonly IMainBootstrapper _mainBootstrapper;

    public DroidMainBootstrapperInitializationStrategy(IMainBootstrapper mainBootstrapper)
    {
      _mainBootstrapper = mainBootstrapper;
    }

    /// <summary>
    /// Because this is async void, the caller gets no task and cannot observe when initialization
    /// ends.
    /// </summary>
    public async void StartInitialization()
    {
      await MainThread.TaskFactory.StartNew(InitializeSynchronously);
    }

    private void InitializeSynchronously()
    {
      _mainBootstrapper.Initialize();
    }
  }
}
