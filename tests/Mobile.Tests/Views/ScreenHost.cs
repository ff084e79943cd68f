using System;
using System.Linq;
using AndroidX.Fragment.App;
using Core.Tools.Application;
using Core.Tools.Threading;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Tests.Views
{
    /// <summary>Opens a screen as the app does (the navigation service's push) in the started app and finds its view.</summary>
    public static class ScreenHost
    {
        public static T Open<T>(DroidStartFixture start, Type viewModelType, object parameter = null) where T : Fragment
        {
            OnMainThread(() => Resolver.Instance.Resolve<INavigationService>().Push(viewModelType, parameter));
            return Find<T>(start);
        }

        /// <summary>Runs on the app's main thread (where view models live) and waits for it.</summary>
        public static void OnMainThread(Action action) =>
            Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(action).Wait(TimeSpan.FromSeconds(30));

        /// <summary>The shown fragment of that class, once its view and view model are there.</summary>
        public static T Find<T>(DroidStartFixture start) where T : Fragment => start.WaitFor(() =>
            (Android.App.ActivityThread.Top as FragmentActivity)?.SupportFragmentManager.Fragments.OfType<T>()
            .FirstOrDefault(f => f.View != null && ((Mobile.Droid.Infrastructure.Views.IFragmentWithDataContext)f).DataContext != null));
    }
}
