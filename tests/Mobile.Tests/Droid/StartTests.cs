/*
 * Checks the shared started app. The first test resolves each listed service by its full type
 * name, the root list from RootResolver.Instance and the main list from Resolver.Instance. It
 * gathers every failure into one list, so a single run reports all missing registrations together.
 * The second test drives the first screens on the UI thread: it types into the sign-up fields and
 * reads them back from the view model, clicks through to log-in, then submits an invalid form and
 * a valid one there. Fragments are always read from the top activity, and WaitFor polls until the
 * wanted view is bound.
 */
using System;
using System.Linq;
using System.Reflection;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Tools.Application;
using Mobile.Domain.Application;
using Xunit;

namespace Mobile.Tests.Droid
{
	/// <summary>
	/// The app's start through its real classes: the containers the start builds (DroidRootContainerFactory with the
	/// DroidApplication, then the main container from MainContainerFactoryBase with the compile-time registrations)
	/// and the services the start resolves from them; then the first screen and its binding.
	/// </summary>
	[Collection("Droid start")]
	public class StartTests
	{
		// What DroidApplication, RootBootstrapper, DroidRootBootstrapper, MainBootstrapper and MainActivity resolve
		// from the root container.
		private static readonly string[] RootServices =
		{
			"Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle.ActivitiesLifecycleEventsSource",
			"Core.Tools.Threading.IUIThreadDispatcher",
			"Mobile.Droid.Infrastructure.Application.ITrimMemoryStatusService",
			"Mobile.Infrastructure.Threading.IUIThreadExecutor",
			"Mobile.Infrastructure.Instrumentation.ISwitchableLoggerCreationStrategy",
			"Mobile.Infrastructure.Instrumentation.IMobileExceptionHandler",
			"Core.Tools.Application.IComponentContextResolver",
			"Mobile.Infrastructure.Threading.MainThreadTaskFactory",
			"Mobile.Infrastructure.Threading.UIThreadTaskFactory",
			"Mobile.Infrastructure.Application.States.IForegroundApplicationState",
			"Mobile.Infrastructure.Application.IActiveApplicationState",
			"Mobile.Infrastructure.Threading.IThreadPoolConfigurator",
			"Mobile.Infrastructure.Application.Startup.Main.IMainBootstrapperInitializationStrategy",
			"Mobile.Droid.miriNex.Infrastructure.App.IAliveApplicationState",
			"Mobile.Droid.Infrastructure.Bootstrapper.ILastActivityWasMediaPickerWhenAppWasKilledDetector",
			"Mobile.Droid.Infrastructure.ActivityLifecycle.IMainActivityUIThreadApplicationState",
			"Mobile.Droid.Infrastructure.Application.IForegroundUIThreadApplicationState",
			"Mobile.Droid.Infrastructure.Services.SharedPreferences.IDroidCachedCultureUIThreadService",
			"Mobile.Droid.miriNex.Views.IClearBundleIfNeededService",
			"Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons.IIndependentSingletonsCollectionFactory",
			"Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons.IIndependentSingletonsInitializer",
			"Core.Tools.Application.Instrumentation.Performance.IMemoryStatusService",
			"Mobile.Infrastructure.IMainContainerFactory",
			"Mobile.Droid.miriNex.Services.MainActivity.IUIThreadMainActivityProvider",
		};

		// What MainBootstrapper, the main application initializers and MainActivity resolve from the main container.
		private static readonly string[] MainServices =
		{
			"Mobile.Infrastructure.Application.Startup.Main.IMainApplicationInitializer",
			"Mobile.Droid.Infrastructure.Navigation.IHideKeyboardOnNavigationMonitor",
			"Mobile.Droid.Infrastructure.Services.SharedPreferences.ISaveCurrentCultureToDroidSharedPreferencesMonitor",
			"Mobile.Droid.miriNex.Services.MainActivity.IMainThreadMainActivityProvider",
			"Mobile.Infrastructure.Bootstrapper.IApplicationStartupHandler",
			"Mobile.Droid.ViewModels.Navigation.BackStack.IBackStackSynchronizationServiceFactory",
			"Mobile.Droid.Infrastructure.Navigation.IBackPressedUIThreadHandler",
			"Mobile.Infrastructure.Application.Startup.Main.IdleState.IMainApplicationIdleStateInitializer",
			"Mobile.Droid.Infrastructure.Warmup.WarmUpServiceManager",
			"Mobile.Droid.Infrastructure.Services.IDroidMemoryCleanupUIThreadService",
			"Mobile.Domain.Parameters.IBrokerConfigurationRepository",
			"Mobile.Domain.Analytic.IAnalyticService",
			"Mobile.Infrastructure.Server.Managers.ServerStateMachine.IServerConnectionStateMachine",
			"Mobile.Infrastructure.Services.WhatsNew.IWhatsNewService",
			"Mobile.Infrastructure.AgreementConfirm.IEulaConfirmationService",
			"Mobile.Infrastructure.Localization.IMobileLocalizationService",
		};

		/// <summary>
		/// The one started app shared by the collection; every test here runs against the same
		/// process-wide resolvers and UI thread.
		/// </summary>
		private readonly DroidStartFixture _start;

		public StartTests(DroidStartFixture start)
		{
			_start = start;
		}

		[Fact]
		public void TheStartBuildsBothContainersAndResolvesWhatItUses()
		{
			// The fixture waits up to 60 seconds for the main container; nothing below means
			// anything if it never came up.
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// Resolve gives null on success or a message, so after the filter only failures
			// remain, each with its service name.
			var unresolved = RootServices.Select(name => Resolve(RootResolver.Instance, name))
			                             .Concat(MainServices.Select(name => Resolve(Resolver.Instance, name)))
			                             .Where(error => error != null)
			                             .ToList();

			Assert.Empty(unresolved);
		}

		[Fact]
		public void TheFirstScreensBindTheirFieldsAndButtons()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// A fragment can be listed before its view is inflated or its view model is set, so
			// both must be non-null before it is used; WaitFor retries every 100 ms for up to 20
			// seconds.
			var signUp = _start.WaitFor(() => Fragments().OfType<Mobile.Droid.miriNex.Views.CId.CIdCreateAccountView>().FirstOrDefault(v => v.View != null && v.DataContext != null));
			Assert.NotNull(signUp);

			// Typing goes to the view model's properties (two-way bindings).
			_start.OnUIThread(() =>
			{
				// Setting Text runs on the UI thread, where the Android widgets must be touched;
				// the binding then pushes the text to the view model.
				signUp.View.FindViewById<EditText>(Mobile.Droid.miriNex.Resource.Id.SignUpEmailOrMiriNexIdEditText).Text = "trader@example.com";
				signUp.View.FindViewById<EditText>(Mobile.Droid.miriNex.Resource.Id.SignUpPasswordEditText).Text = "secret";
				return 0;
			});
			// The view model is read on the UI thread too, after the posted typing has run, so the
			// bound value is already there.
			Assert.Equal("trader@example.com", _start.OnUIThread(() => signUp.DataContext.EmailOrMiriNexId));
			Assert.Equal("secret", _start.OnUIThread(() => signUp.DataContext.Password));

			// The log-in button runs the command that shows the log-in screen.
			_start.OnUIThread(() => signUp.View.FindViewById<Button>(Mobile.Droid.miriNex.Resource.Id.SignUpShowLogInButton).PerformClick());
			// A new lookup is needed: the click replaces the shown fragment rather than changing
			// the sign-up one.
			var logIn = _start.WaitFor(() => Fragments().OfType<Mobile.Droid.miriNex.Views.CId.CIdLoginView>().FirstOrDefault(v => v.View != null && v.DataContext != null));
			Assert.NotNull(logIn);

			// The screen may be shown again once the stand-in server's public settings arrive: it is looked up each time
			// (on the UI thread).
			Func<Mobile.Droid.miriNex.Views.CId.CIdLoginView> current = () => Fragments().OfType<Mobile.Droid.miriNex.Views.CId.CIdLoginView>().FirstOrDefault(v => v.View != null && v.DataContext != null);
			// Its form refuses an empty login and a password under five characters, and takes them once filled in.
			Func<string, string, bool> logInWith = (login, password) => _start.WaitFor(() =>
			{
				// Returning null while no bound log-in view exists makes WaitFor try again on its
				// next poll.
				var view = current()?.View;
				if (view == null)
				{
					return null;
				}
				view.FindViewById<EditText>(Mobile.Droid.miriNex.Resource.Id.LogInEmailOrPellaroEditText).Text = login;
				view.FindViewById<EditText>(Mobile.Droid.miriNex.Resource.Id.LogInPasswordEditText).Text = password;
				// PerformClick's bool is boxed to object because WaitFor only takes class results;
				// the is true check turns a timeout's null into false.
				return (object)view.FindViewById<Button>(Mobile.Droid.miriNex.Resource.Id.LogInButton).PerformClick();
			}) is true;
			// Each refusal shows the validator's message on its field (TextView.Error), and it goes once mended.
			Func<string> emailError = () => current()?.View.FindViewById<EditText>(Mobile.Droid.miriNex.Resource.Id.LogInEmailOrPellaroEditText).Error;
			// An empty login with a four-character password must be refused, so the view model
			// reports errors.
			Assert.True(logInWith("", "abcd"));
			Assert.NotNull(_start.WaitFor(() => current()?.DataContext.HasErrors == true ? current() : null));
			// The refusal's text on the email field is the localized validator message.
			Assert.Equal(Mobile.LocalizedStrings.MobileStrings.PELLARO_EnterYourEmailOrPELLARO, _start.WaitFor(emailError));
			// Both fields valid now: the errors clear and the field's error text goes back to
			// null.
			Assert.True(logInWith("trader@example.com", "secret"));
			Assert.NotNull(_start.WaitFor(() => current()?.DataContext.HasErrors == false ? current() : null));
			Assert.NotNull(_start.WaitFor(() => current() != null && emailError() == null ? current() : null));
		}

		private static Fragment[] Fragments()
		{
			// Returns an empty array when the top activity is missing or not a FragmentActivity,
			// so lookups find nothing and WaitFor keeps polling.
			return (Android.App.ActivityThread.Top as FragmentActivity)?.SupportFragmentManager.Fragments.ToArray() ?? Array.Empty<Fragment>();
		}

		/// <summary>Null when the service resolves; else what went wrong.</summary>
		private static string Resolve(IComponentContextResolver context, string serviceName)
		{
			// Searches every loaded assembly for the name; a type whose assembly hasn't loaded yet
			// is reported as missing.
			var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(serviceName)).FirstOrDefault(t => t != null);
			if (type == null)
			{
				return serviceName + ": no such type";
			}

			try
			{
				// Resolve is generic, so the closed Resolve<T> is built for the runtime type;
				// Invoke wraps what it throws in a TargetInvocationException.
				typeof(IComponentContextResolver).GetMethod(nameof(IComponentContextResolver.Resolve)).MakeGenericMethod(type).Invoke(context, null);
				return null;
			}
			catch (TargetInvocationException e)
			{
				// The inner exception holds the container's reason for the failure.
				return serviceName + ": " + e.InnerException?.Message;
			}
		}
	}
}
