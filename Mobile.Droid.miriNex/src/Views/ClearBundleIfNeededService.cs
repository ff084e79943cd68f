using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Core.Tools.Cancellation;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// Drops the saved state an activity is recreated with when that state was saved by an earlier
    /// process: the screens and view models it refers to died with that process. Each saved state is
    /// marked with the id of the process that saved it.
    /// </summary>
    public class ClearBundleIfNeededService : Java.Lang.Object, IClearBundleIfNeededService, Application.IActivityLifecycleCallbacks
    {
        private const string SavedByProcessKey = "ClearBundleIfNeededService.SavedByProcess";

        public Task Initialize(IPublicCancellationToken cancellationToken)
        {
            ((Application)Application.Context).RegisterActivityLifecycleCallbacks(this);
            return Task.CompletedTask;
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            if (savedInstanceState != null && savedInstanceState.GetInt(SavedByProcessKey) != Process.MyPid())
            {
                savedInstanceState.Clear();
            }
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) => outState.PutInt(SavedByProcessKey, Process.MyPid());

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }
    }
}
