/*
 * Ends the application process on demand. Through the UI-thread dispatcher it finishes the last
 * activity, logs, and then kills its own process. The work runs immediately or is queued,
 * depending on the dispatcher, and it cannot be cancelled.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application;
using Mobile.Droid.ViewModels.Navigation;
using Android.OS;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class KillApplicationService : IKillApplicationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KillApplicationService));

        private readonly IFinishActivityService _finishActivityService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public KillApplicationService(
            IFinishActivityService finishActivityService,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _finishActivityService = finishActivityService;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void KillApplication()
        {
            _uiThreadDispatcher.TryExecuteSyncOrSchedule(() =>
                {
                    // Finishing the activity and logging have to come before the kill, because
                    // nothing after KillProcess runs.
                    _finishActivityService.FinishLastActivity();

                    _logger.Info("Application is being killed manually");
                    // Killing the process by its own pid ends it at once, including every thread
                    // and any work still queued.
                    Process.KillProcess(Process.MyPid());
                },
                PublicCancellationToken.None);
        }
    }
}
