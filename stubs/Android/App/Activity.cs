// Stand-in for the Android API: Android.App (Application, Activity, ActivityManager, manifest attributes) and the
// host side that Android plays: ActivityThread starts activities from intents and runs their lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    public class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application() : base(null)
        {
            Context = this;
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : this()
        {
        }

        /// <summary>The running app's context.</summary>
        public static Context Context { get; private set; }

        public override Context ApplicationContext => this;

        public virtual void OnCreate()
        {
        }

        /// <summary>Called by the system when it wants memory back; the level tells how badly.</summary>
        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        /// <summary>Called by the system when the device configuration (such as the orientation) changes.</summary>
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Remove(callback);

        internal void ForEachCallback(Action<IActivityLifecycleCallbacks> action)
        {
            foreach (var callback in _callbacks.ToArray())
            {
                action(callback);
            }
        }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }
    }

    public class Activity : ContextWrapper
    {
        private Window _window;

        public Activity() : base(null)
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : this()
        {
        }

        public Intent Intent { get; set; }

        public Application Application => Android.App.Application.Context as Application;

        public override Context ApplicationContext => Android.App.Application.Context;

        public Window Window => _window ??= new Window(this);

        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed { get; internal set; }

        internal Activity ResultTo { get; set; }

        internal int RequestCode { get; set; } = -1;

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        /// <summary>Replaces the content of the window with the views of a layout.</summary>
        public virtual void SetContentView(int layoutResId)
        {
            var content = (ViewGroup)Window.DecorView;
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResId, content, true);
        }

        public virtual void SetContentView(View view)
        {
            var content = (ViewGroup)Window.DecorView;
            content.RemoveAllViews();
            content.AddView(view);
        }

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public override void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1);

        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.StartActivity(this, intent, requestCode);

        public void SetResult(Result resultCode, Intent data = null)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish() => ActivityThread.Finish(this);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                Looper.MainLooper.Enqueue(action, 0);
            }
        }

        public virtual void OnBackPressed() => Finish();

        public virtual void Recreate() => ActivityThread.Recreate(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        internal void PerformCreate(Bundle state) => OnCreate(state);

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformStart() => OnStart();

        internal void PerformRestart() => OnRestart();

        internal void PerformResume() => OnResume();

        internal void PerformPause() => OnPause();

        internal void PerformStop() => OnStop();

        internal void PerformDestroy() => OnDestroy();

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    /// <summary>
    /// The part Android plays for activities: a back stack, started from intents that name an Activity class or that
    /// an activity's intent filter in the app's manifest takes (launch modes as the manifest gives them), with
    /// the lifecycle calls in Android's order. Intents for other apps (a browser, a chooser) have no handler here and
    /// are written to the console; one started for a result comes back cancelled.
    /// </summary>
    public static class ActivityThread
    {
        private static readonly List<Activity> _stack = new List<Activity>();

        public static IReadOnlyList<Activity> Activities => _stack;

        /// <summary>The activity on top of the back stack, the one on screen.</summary>
        public static Activity Top => _stack.Count == 0 ? null : _stack[_stack.Count - 1];

        /// <summary>
        /// Where nothing handles the intent, Android throws ActivityNotFoundException from
        /// startActivity; this stub instead writes a line to the console and, for a request code of
        /// 0 or more, later posts a cancelled result to the caller.
        /// </summary>
        public static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var caller = from as Activity;
            var activityType = intent.ComponentType ?? ManifestIntentResolver.Resolve(intent);
            if (activityType == null || !typeof(Activity).IsAssignableFrom(activityType))
            {
                Console.WriteLine($"[intent] no activity here handles {intent}");
                if (caller != null && requestCode >= 0)
                {
                    Looper.MainLooper.Enqueue(() => caller.PerformActivityResult(requestCode, Result.Canceled, null), 0);
                }

                return;
            }

            if (TryDeliverNewIntent(activityType, intent))
            {
                return;
            }

            var activity = (Activity)Activator.CreateInstance(activityType, true);
            activity.Intent = intent;
            activity.ResultTo = requestCode >= 0 ? caller : null;
            activity.RequestCode = requestCode;

            var previous = Top;
            if (previous != null)
            {
                previous.PerformPause();
                Callbacks(c => c.OnActivityPaused(previous));
            }

            _stack.Add(activity);
            // A new activity is always created with a null saved state here.
            activity.PerformCreate(null);
            Callbacks(c => c.OnActivityCreated(activity, null));
            Show(activity);

            if (previous != null)
            {
                // Android calls onSaveInstanceState before stopping the previous activity; this
                // stub never calls it, and never fires OnActivitySaveInstanceState.
                previous.PerformStop();
                Callbacks(c => c.OnActivityStopped(previous));
            }
        }

        /// <summary>
        /// As Android does for an activity whose launch mode keeps one instance (singleTask, singleInstance; singleTop
        /// while it is on top): the activities above it finish and it gets the intent in OnNewIntent, paused around it.
        /// </summary>
        private static bool TryDeliverNewIntent(Type activityType, Intent intent)
        {
            var launchMode = ManifestIntentResolver.LaunchMode(activityType);
            // singleInstance is handled like singleTask on the one shared stack, while Android
            // gives such an activity a task of its own.
            var existing = launchMode == "singleTop"
                ? (Top?.GetType() == activityType ? Top : null)
                : launchMode is "singleTask" or "singleInstance" ? _stack.LastOrDefault(a => a.GetType() == activityType) : null;
            if (existing == null)
            {
                return false;
            }

            while (Top != existing)
            {
                Finish(Top);
            }

            existing.PerformPause();
            Callbacks(c => c.OnActivityPaused(existing));
            existing.PerformNewIntent(intent);
            existing.PerformResume();
            Callbacks(c => c.OnActivityResumed(existing));
            return true;
        }

        /// <summary>
        /// The back key: as on Android, a modal pop-up (a combo box's list) over the top activity is dismissed, else a dialog
        /// over it takes the key (see Dialog.TakeBack); else the top activity handles it.
        /// </summary>
        public static void Back()
        {
            var popup = Android.Widget.ListPopupWindow.Showing.LastOrDefault(p => p.Modal && p.AnchorView?.RootView == Top?.Window.DecorView);
            if (popup != null)
            {
                popup.Dismiss();
                return;
            }

            if (!Dialog.TakeBack(Top))
            {
                Top?.OnBackPressed();
            }
        }

        /// <summary>As when the user leaves the app (home, recents) before its process ends: the activity on screen is paused and stopped.</summary>
        public static void Leave()
        {
            // The state is not saved on leaving, unlike Android, which calls onSaveInstanceState
            // before onStop.
            var top = Top;
            if (top == null)
            {
                return;
            }

            top.PerformPause();
            Callbacks(c => c.OnActivityPaused(top));
            top.PerformStop();
            Callbacks(c => c.OnActivityStopped(top));
        }

        /// <summary>As when the user comes back to the app: the activity on top is restarted and shown.</summary>
        public static void Return()
        {
            Top?.PerformRestart();
            if (Top != null)
            {
                Show(Top);
            }
        }

        public static void Finish(Activity activity)
        {
            if (activity.IsFinishing)
            {
                return;
            }

            activity.IsFinishing = true;
            var wasTop = activity == Top;
            if (wasTop)
            {
                activity.PerformPause();
                Callbacks(c => c.OnActivityPaused(activity));
            }

            _stack.Remove(activity);
            var next = Top;
            if (wasTop && next != null)
            {
                // The result goes only to a caller that is now on top, and it arrives before
                // OnRestart and OnStart. Android delivers onActivityResult just before onResume.
                if (activity.ResultTo == next)
                {
                    next.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                }

                next.PerformRestart();
                Show(next);
            }

            activity.PerformStop();
            Callbacks(c => c.OnActivityStopped(activity));
            activity.PerformDestroy();
            activity.IsDestroyed = true;
            Callbacks(c => c.OnActivityDestroyed(activity));
            if (activity.Window.DecorView.IsAttachedToWindow)
            {
                activity.Window.DecorView.DispatchDetachedFromWindow();
            }
        }

        /// <summary>As Android's Activity.recreate: the activity is destroyed and a new instance, with its intent, takes its place.</summary>
        internal static void Recreate(Activity activity)
        {
            var index = _stack.IndexOf(activity);
            if (index < 0)
            {
                return;
            }

            var wasTop = activity == Top;
            if (wasTop)
            {
                activity.PerformPause();
                Callbacks(c => c.OnActivityPaused(activity));
            }

            activity.PerformStop();
            Callbacks(c => c.OnActivityStopped(activity));
            activity.PerformDestroy();
            activity.IsDestroyed = true;
            Callbacks(c => c.OnActivityDestroyed(activity));
            if (activity.Window.DecorView.IsAttachedToWindow)
            {
                activity.Window.DecorView.DispatchDetachedFromWindow();
            }

            // The new instance also gets a null saved state, whereas Android's recreate passes it
            // the bundle saved from the old one.
            var created = (Activity)Activator.CreateInstance(activity.GetType(), true);
            created.Intent = activity.Intent;
            created.ResultTo = activity.ResultTo;
            created.RequestCode = activity.RequestCode;
            _stack[index] = created;
            created.PerformCreate(null);
            Callbacks(c => c.OnActivityCreated(created, null));
            if (wasTop)
            {
                Show(created);
            }
        }

        private static void Show(Activity activity)
        {
            activity.PerformStart();
            Callbacks(c => c.OnActivityStarted(activity));
            activity.PerformResume();
            Callbacks(c => c.OnActivityResumed(activity));
            if (!activity.Window.DecorView.IsAttachedToWindow)
            {
                activity.Window.DecorView.DispatchAttachedToWindow();
            }
        }

        private static void Callbacks(Action<Application.IActivityLifecycleCallbacks> action) =>
            (Application.Context as Application)?.ForEachCallback(action);
    }

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>
        /// Only the current .NET process is listed, with Uid and Lru left at 0 and the importance
        /// always Foreground. Android lists the app's running processes with their real importance.
        /// </summary>
        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo
            {
                ProcessName = System.Diagnostics.Process.GetCurrentProcess().ProcessName,
                Pid = Environment.ProcessId
            }
        };

        public void GetMemoryInfo(MemoryInfo outInfo)
        {
            // The figures come from the .NET GC's memory info for the host (total available bytes,
            // less the current load for the free part), not from the device's RAM, and no
            // low-memory threshold is given.
            var info = GC.GetGCMemoryInfo();
            outInfo.TotalMem = info.TotalAvailableMemoryBytes;
            outInfo.AvailMem = info.TotalAvailableMemoryBytes - info.MemoryLoadBytes;
        }

        public class MemoryInfo : Java.Lang.Object
        {
            public long TotalMem { get; set; }

            public long AvailMem { get; set; }
        }

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public string ProcessName { get; set; }

            public int Pid { get; set; }

            public int Uid { get; set; }

            public Importance Importance { get; set; } = Importance.Foreground;

            public int Lru { get; set; }
        }
    }

    public enum Importance
    {
        Foreground = 100,
        Visible = 200,
        Service = 300,
        Cached = 400,
        Gone = 1000
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Exported { get; set; }

        public bool Enabled { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }

        public string DataScheme { get; set; }
    }
}
