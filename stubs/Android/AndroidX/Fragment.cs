// Stand-in for the AndroidX API: Fragment, DialogFragment, FragmentManager, FragmentTransaction and FragmentActivity.
// A fragment's view goes into the container view its transaction names (a dialog's onto the activity's window; a child
// fragment's container is looked up in its parent's view); the fragment follows its activity's (a child its parent's)
// lifecycle while added.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentActivity Activity { get; private set; }

        public Context Context => Activity;

        /// <summary>
        /// Falls back to the system resources when detached; AndroidX requires a context here and
        /// throws IllegalStateException.
        /// </summary>
        public Android.Content.Res.Resources Resources => Activity?.Resources ?? Android.Content.Res.Resources.System;

        public View View { get; private set; }

        public Bundle Arguments { get; set; }

        public string Tag { get; private set; }

        public int Id { get; private set; }

        public bool IsAdded => Activity != null && !IsRemoving;

        public bool IsRemoving { get; private set; }

        public bool IsHidden { get; private set; }

        public bool IsResumed { get; private set; }

        public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;

        public FragmentManager ParentFragmentManager { get; private set; }

        public FragmentManager ChildFragmentManager => _childFragmentManager ??= new FragmentManager(Activity, this);

        internal FragmentManager _childFragmentManager;

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to an activity.");

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        internal void PerformAdd(FragmentManager manager, ViewGroup container, string tag)
        {
            Activity = manager.Activity;
            ParentFragmentManager = manager;
            Tag = tag;
            Id = container?.Id ?? 0;
            IsRemoving = false;
            OnAttach(Activity);
            OnCreate(null);
            View = OnCreateView(Activity.LayoutInflater, container, null);
            if (View != null)
            {
                container?.AddView(View);
                OnViewCreated(View, null);
            }

            if (Activity.IsStarted)
            {
                OnStart();
            }

            if (Activity.IsResumed)
            {
                PerformResume();
            }
        }

        internal void PerformResume()
        {
            IsResumed = true;
            OnResume();
            _childFragmentManager?.DispatchResume();
        }

        internal void PerformPause()
        {
            _childFragmentManager?.DispatchPause();
            IsResumed = false;
            OnPause();
        }

        /// <summary>
        /// Child fragments are paused but not stopped, removed or destroyed here; AndroidX takes a
        /// parent's children down with it.
        /// </summary>
        internal void PerformRemove()
        {
            IsRemoving = true;
            if (IsResumed)
            {
                PerformPause();
            }

            if (Activity.IsStarted)
            {
                OnStop();
            }

            if (View != null)
            {
                (View.Parent as ViewGroup)?.RemoveView(View);
                OnDestroyView();
                View = null;
            }

            OnDestroy();
            OnDetach();
            Activity = null;
        }

        internal void SetHidden(bool hidden)
        {
            if (IsHidden == hidden)
            {
                return;
            }

            IsHidden = hidden;
            if (View != null)
            {
                View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            }

            OnHiddenChanged(hidden);
        }
    }

    public class DialogFragment : Fragment
    {
        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Only stored: no dialog exists here, so it affects nothing, while AndroidX applies it to
        /// the dialog's cancel behavior.
        /// </summary>
        public bool Cancelable { get; set; } = true;

        /// <summary>Adds the dialog; its view goes on top of the activity's window.</summary>
        public virtual void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        /// <summary>
        /// Removes at once through CommitNow; AndroidX Dismiss commits asynchronously and offers
        /// DismissNow for the immediate case.
        /// </summary>
        public virtual void Dismiss() => ParentFragmentManager?.BeginTransaction().Remove(this).CommitNow();
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<Fragment> _fragments = new List<Fragment>();

        private readonly Fragment _parent;

        internal FragmentManager(FragmentActivity activity, Fragment parent = null)
        {
            Activity = activity;
            _parent = parent;
        }

        internal FragmentActivity Activity { get; }

        public IList<Fragment> Fragments => _fragments.AsReadOnly();

        /// <summary>
        /// Returns the earliest match; AndroidX searches added fragments from the most recent, so
        /// duplicates of a tag resolve differently.
        /// </summary>
        public Fragment FindFragmentByTag(string tag) => _fragments.Find(f => f.Tag == tag);

        public Fragment FindFragmentById(int id) => _fragments.FindLast(f => f.Id == id);

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>
        /// Accepts a fragment that is already added, and puts a tag-only fragment's view into the
        /// decor view; AndroidX throws on a second add and leaves a container-less fragment's view
        /// unattached.
        /// </summary>
        internal void Add(Fragment fragment, int containerViewId, string tag)
        {
            // A screen hidden under the top one may hold a container of the same id (two tabbed screens): the shown
            // container is taken first.
            var container = containerViewId == 0
                ? (ViewGroup)Activity.Window.DecorView
                : _parent != null ? _parent.View?.FindViewById<ViewGroup>(containerViewId)
                  ?? throw new ArgumentException($"No view found for id 0x{containerViewId:x} for fragment {fragment}")
                : ShownView(Activity.Window.DecorView, containerViewId) as ViewGroup
                  ?? Activity.FindViewById<ViewGroup>(containerViewId)
                  ?? throw new ArgumentException($"No view found for id 0x{containerViewId:x} for fragment {fragment}");
            _fragments.Add(fragment);
            fragment.PerformAdd(this, container, tag);
        }

        private static View ShownView(View view, int id)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return null;
            }

            if (view.Id == id)
            {
                return view;
            }

            for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++)
            {
                var found = ShownView(group.GetChildAt(i), id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        internal void Remove(Fragment fragment)
        {
            if (_fragments.Remove(fragment))
            {
                fragment.PerformRemove();
            }
        }

        internal void DispatchResume()
        {
            foreach (var fragment in _fragments.ToArray())
            {
                fragment.PerformResume();
            }
        }

        internal void DispatchPause()
        {
            foreach (var fragment in _fragments.ToArray())
            {
                fragment.PerformPause();
            }
        }

        internal void DispatchStart()
        {
            foreach (var fragment in _fragments.ToArray())
            {
                fragment.OnStart();
                fragment._childFragmentManager?.DispatchStart();
            }
        }

        internal void DispatchStop()
        {
            foreach (var fragment in _fragments.ToArray())
            {
                fragment._childFragmentManager?.DispatchStop();
                fragment.OnStop();
            }
        }
    }

    /// <summary>Operations applied in order on Commit (on the UI thread's queue) or CommitNow.</summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<Action> _operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            _operations.Add(() => _manager.Add(fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            _operations.Add(() =>
            {
                foreach (var old in _manager.Fragments)
                {
                    if (old.Id == containerViewId)
                    {
                        _manager.Remove(old);
                    }
                }
            });
            return Add(containerViewId, fragment, tag);
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            _operations.Add(() => _manager.Remove(fragment));
            return this;
        }

        public FragmentTransaction Show(Fragment fragment)
        {
            _operations.Add(() => fragment.SetHidden(false));
            return this;
        }

        public FragmentTransaction Hide(Fragment fragment)
        {
            _operations.Add(() => fragment.SetHidden(true));
            return this;
        }

        /// <summary>
        /// Always returns 0; AndroidX returns the back stack entry id, or a negative number when
        /// not added to the back stack, and throws if commit is called twice, which here only
        /// reruns an emptied list.
        /// </summary>
        public int Commit()
        {
            Android.OS.Looper.MainLooper.Enqueue(Run, 0);
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow() => Run();

        public void CommitNowAllowingStateLoss() => Run();

        private void Run()
        {
            foreach (var operation in _operations)
            {
                operation();
            }

            _operations.Clear();
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this);
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            SupportFragmentManager = new FragmentManager(this);
        }

        public FragmentManager SupportFragmentManager { get; }

        internal bool IsStarted { get; private set; }

        internal bool IsResumed { get; private set; }

        protected override void OnStart()
        {
            base.OnStart();
            IsStarted = true;
            SupportFragmentManager.DispatchStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            IsResumed = true;
            SupportFragmentManager.DispatchResume();
        }

        protected override void OnPause()
        {
            IsResumed = false;
            SupportFragmentManager.DispatchPause();
            base.OnPause();
        }

        protected override void OnStop()
        {
            IsStarted = false;
            SupportFragmentManager.DispatchStop();
            base.OnStop();
        }
    }
}
