using System;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using Core.Container;
using Core.Tools.Application;
using Core.Tools.Threading;
using Core.Binding.BindingContext;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Tests.Views
{
    /// <summary>
    /// Shows a screen in the started app as the back stack does: its view model made by the container on the main
    /// thread and initialized with its parameter, the screen's fragment in a main content container with it as data
    /// context (in an activity of its own over the app's, closed after each test).
    /// </summary>
    public static class ScreenHost
    {
        private static readonly System.Collections.Generic.List<Fragment> Shown = new System.Collections.Generic.List<Fragment>();

        /// <summary>The view model, its initialization started (some wait for the server, which the tests do not have).</summary>
        public static TViewModel Create<TViewModel>(object parameter = null)
        {
            var initialization = Task.CompletedTask;
            var viewModel = OnMainThread(() =>
            {
                var created = Resolver.Instance.Resolve<IFactory<TViewModel>>().Create();
                initialization = (created as IInitializableViewModel)?.InitializeAsync(parameter) ?? initialization;
                return Task.FromResult(created);
            });
            initialization.Wait(TimeSpan.FromSeconds(2));
            return viewModel;
        }

        public static TFragment Show<TFragment>(DroidStartFixture start, object viewModel) where TFragment : Fragment, new()
        {
            start.OnUIThread(() =>
            {
                var fragment = new TFragment();
                ((IMvxBindingContextOwner)fragment).BindingContext.DataContext = viewModel;
                if (!(Android.App.ActivityThread.Top is HostActivity))
                {
                    Android.App.ActivityThread.StartActivity(Android.App.ActivityThread.Top, new Android.Content.Intent(Android.App.ActivityThread.Top, typeof(HostActivity)), -1);
                }

                ((FragmentActivity)Android.App.ActivityThread.Top).SupportFragmentManager.BeginTransaction()
                    .Add(Mobile.Droid.miriNex.Resource.Id.main_content, fragment).CommitNow();
                Shown.Add(fragment);
                return fragment;
            });
            return Find<TFragment>(start);
        }

        /// <summary>Closes the activity the screens were shown in, so the app's own activity is on top again for other tests.</summary>
        public static void CloseAll(DroidStartFixture start) => start.OnUIThread(() =>
        {
            (Android.App.ActivityThread.Top as HostActivity)?.Finish();
            Shown.Clear();
            return 0;
        });

        /// <summary>The shown fragment of that class (a screen or a page in a screen's pager), once its view and view model are there.</summary>
        public static T Find<T>(DroidStartFixture start) where T : Fragment => start.WaitFor(() =>
            (Android.App.ActivityThread.Top as FragmentActivity)?.SupportFragmentManager.Fragments
            .SelectMany(f => f.ChildFragmentManager.Fragments.Prepend(f)).OfType<T>()
            .FirstOrDefault(f => f.View != null && ((Mobile.Droid.Infrastructure.Views.IFragmentWithDataContext)f).DataContext != null));

        public static T OnMainThread<T>(Func<Task<T>> func)
        {
            var result = new TaskCompletionSource<Task<T>>();
            Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => result.SetResult(func()));
            return result.Task.Result.Wait(TimeSpan.FromSeconds(30)) ? result.Task.Result.Result : throw new TimeoutException();
        }

        /// <summary>An activity of its own for the screens shown here, with the main content container the screens go in.</summary>
        public sealed class HostActivity : FragmentActivity
        {
            protected override void OnCreate(Android.OS.Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                SetContentView(new Android.Widget.FrameLayout(this) { Id = Mobile.Droid.miriNex.Resource.Id.main_content });
            }
        }
    }
}
