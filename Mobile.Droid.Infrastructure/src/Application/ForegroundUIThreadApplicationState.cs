/*
 * Keeps the inherited IsActive flag in step with the app's foreground state. Lifecycle events from
 * the source set it to true on entering the foreground and to false on entering the background,
 * and each change is logged. IsActive keeps its base-class default until the first event arrives.
 * Dispose detaches both handlers.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Application
{
  public class ForegroundUIThreadApplicationState : ApplicationStateBase, IForegroundUIThreadApplicationState
  {
    private readonly IApplicationLifecycleUIThreadEventsSource _applicationLifecycleUIThreadEventsSource;

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ForegroundUIThreadApplicationState));

    public ForegroundUIThreadApplicationState(IApplicationLifecycleUIThreadEventsSource applicationLifecycleUIThreadEventsSource)
    {
      // The source is kept so that Dispose unsubscribes from the same instance.
      _applicationLifecycleUIThreadEventsSource = applicationLifecycleUIThreadEventsSource;

      //MAIN THREAD
      _applicationLifecycleUIThreadEventsSource.EnterForeground += ApplicationOnEnterForeground;
      _applicationLifecycleUIThreadEventsSource.EnterBackground += ApplicationOnEnterBackground;
    }

    private void ApplicationOnEnterForeground()
    {
      _logger.Info($"ForegroundUIThreadApplicationState Activated");
      
      IsActive = true;
    }

    private void ApplicationOnEnterBackground()
    {
      _logger.Info($"ForegroundUIThreadApplicationState Deactivated");

      IsActive = false;
    }

    public void Dispose()
    {
      _applicationLifecycleUIThreadEventsSource.EnterForeground -= ApplicationOnEnterForeground;
      _applicationLifecycleUIThreadEventsSource.EnterBackground -= ApplicationOnEnterBackground;
    }
  }
}
