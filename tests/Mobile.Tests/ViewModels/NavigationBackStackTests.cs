/*
 * Runs the navigation service the way screens call it: a NavigationQueueManager wraps a
 * NavigationService, which works over a real MainThreadBackStack, NavigationState and
 * DeleteItemFromBackStackService. The item factory, UI dispatcher, app killing and
 * reinitialization are fakes set up in the constructor. Those fakes write what they see into
 * shared fields (disposed item types, reinitialization arguments, a killed flag), and the tests
 * assert on these fields and on the stack order read through Screens. Both dispatcher fakes run
 * their action inline and return a completed task, so each call's effect is already on the stack
 * when the next line runs. Tests that need another redirection answer or a real item factory build
 * their own queue manager over the same stack and state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Threading;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection.Managers;
using Mobile.Domain.Services.App;
using Mobile.Tests.Apps;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs.CreateAccount;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;
using Mobile.ViewModels.Instrumentation.ThreadZone;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;
using Xunit;

namespace Mobile.Tests.ViewModels
{
    /// <summary>The navigation service as screens call it, over the real back stack and its closing service.</summary>
    public class NavigationBackStackTests
    {
        /// <summary>
        /// The real stack every navigation here acts on. Index 0 holds the first screen pushed and
        /// the last index holds the top, as the expected arrays in the tests show.
        /// </summary>
        private readonly MainThreadBackStack _stack = new MainThreadBackStack();
        /// <summary>
        /// Shared by NavigationService and DeleteItemFromBackStackService. Setting IsLocked makes
        /// pushes get dropped.
        /// </summary>
        private readonly NavigationState _state = new NavigationState();
        /// <summary>
        /// Types whose back stack item had Dispose called, in the order the calls came. This lets a
        /// test show which screens were dropped and which were kept.
        /// </summary>
        private readonly List<Type> _disposed = new List<Type>();
        /// <summary>
        /// The second argument of each ReinitializeIfPossible call. In the SetBackStack test, this
        /// is the parameter given with the kept screen's configuration item.
        /// </summary>
        private readonly List<object> _reinitialized = new List<object>();
        /// <summary>
        /// Set only by the fake KillApplication, which is called when the last screen closes.
        /// </summary>
        private bool _killed;
        private readonly INavigationService _navigation;
        private readonly NavigationService _inner;

        public NavigationBackStackTests()
        {
            // Each item reports the type and view model it was made with, and logs its type on
            // Dispose. Dispose returns null because the member has no result.
            IBackStackItem Item(Type type, INavigatableViewModel viewModel) => Fake.Of<IBackStackItem>(
                ("ViewModelType", type), ("ViewModel", viewModel), ("Dispose", (Func<object[], object>)(_ => { _disposed.Add(type); return null; })));
            // A push by type reaches Create with a Type and gets no view model. A push of an
            // instance gets that instance, and its runtime type becomes the item's type, so fake
            // view models show up in Screens as their generated types.
            var items = Fake.Of<IBackStackItemFactory>(("Create", (Func<object[], object>)(args =>
                args[0] as Type != null ? Item((Type)args[0], null) : Item(args[0].GetType(), (INavigatableViewModel)args[0]))));
            var dispatcher = Fake.Of<IUIThreadDispatcher>(("ExecuteAsync", (Func<object[], object>)(args => { ((Action)args[0])(); return Task.CompletedTask; })));
            var kill = Fake.Of<IKillApplicationService>(("KillApplication", (Func<object[], object>)(_ => _killed = true)));
            // Answers true, which makes every reinitialization attempt look like it succeeded.
            var reinitialize = Fake.Of<IThreadZoneAwareInitializationService>(("ReinitializeIfPossible", (Func<object[], object>)(args => { _reinitialized.Add(args[1]); return true; })));
            var inner = _inner = new NavigationService(_stack, items, reinitialize, _state, Fake.Of<Mobile.Domain.Services.Apps.ICurrentAppService>(),
                Fake.Of<IBackStackStateValidationService>(), new DeleteItemFromBackStackService(_stack, dispatcher, kill, _state));
            // Redirection always answers CopyTrading, and that app's back stack is a single
            // CIdLoginViewModel. So any push that gets redirected ends with only the login screen
            // on the stack.
            var redirection = Fake.Of<IAutomaticRedirectionTargetProvider>(("CheckIfRedirectionNeeded", Task.FromResult<AppKind?>(AppKind.CopyTrading)));
            var appStacks = Fake.Of<IMultiAppBackStackService>(("GetBackStack",
                Task.FromResult<IBackStackConfiguration>(new BackStackConfiguration(new BackStackConfigurationItem(typeof(CIdLoginViewModel))))));
            // Tests call the queue manager. It checks redirection and then hands each request to
            // the inner service.
            _navigation = new NavigationQueueManager(inner, redirection, appStacks);
        }

        /// <summary>
        /// The screen types from bottom to top.
        /// </summary>
        private Type[] Screens() => _stack.BackStack.Select(item => item.ViewModelType).ToArray();

        [Fact]
        public void Push_puts_screens_on_top_and_is_dropped_while_navigation_is_locked()
        {
            // With one screen on the stack, closing it would end the app. With two screens it
            // would not.
            _navigation.Push(typeof(CIdLoginViewModel));
            Assert.False(_navigation.CanCloseWithoutKillApp());
            _navigation.Push(typeof(CIdCreateAccountViewModel));
            Assert.True(_navigation.CanCloseWithoutKillApp());

            // While the state is locked, the push below leaves the stack as it was.
            _state.IsLocked = true;
            _navigation.Push(typeof(PriceAlertDialogViewModel));

            Assert.Equal(new[] { typeof(CIdLoginViewModel), typeof(CIdCreateAccountViewModel) }, Screens());
        }

        /// <summary>
        /// Trace: [L] → [L,P] → [L,P,C]. Login pushed again leaves its old place, and its old item
        /// is disposed: [P,C,L]. The price alert dialog pushed again keeps both copies: [P,C,L,P].
        /// Only Login appears in _disposed.
        /// </summary>
        [Fact]
        public void A_screen_pushed_again_leaves_its_old_place_unless_it_may_repeat()
        {
            _navigation.Push(typeof(CIdLoginViewModel));
            _navigation.Push(typeof(PriceAlertDialogViewModel));
            _navigation.Push(typeof(CIdCreateAccountViewModel));
            _navigation.Push(typeof(CIdLoginViewModel));
            _navigation.Push(typeof(PriceAlertDialogViewModel));

            Assert.Equal(new[] { typeof(PriceAlertDialogViewModel), typeof(CIdCreateAccountViewModel), typeof(CIdLoginViewModel), typeof(PriceAlertDialogViewModel) }, Screens());
            Assert.Equal(new[] { typeof(CIdLoginViewModel) }, _disposed);
        }

        [Fact]
        public void Closing_a_screen_closes_those_above_it_and_closing_the_last_ends_the_app()
        {
            var first = Fake.Of<INavigatableViewModel>();
            var second = Fake.Of<IInitializableViewModel>();
            // Pushed as instances, so each item carries its own view model and the test can close
            // it later by that instance.
            _navigation.Push(first);
            _navigation.Push(second);
            _navigation.Push(typeof(CIdLoginViewModel));

            // Closing the middle screen also removes the login screen above it, so only the first
            // screen stays.
            _navigation.TryDisposeAndClose(second);
            Assert.Equal(new[] { first.GetType() }, Screens());
            Assert.False(_killed);

            // Removing the last screen calls KillApplication through
            // DeleteItemFromBackStackService.
            _navigation.TryDisposeAndClose(first);
            Assert.Empty(Screens());
            Assert.True(_killed);
        }

        [Fact]
        public void A_new_back_stack_keeps_the_screens_it_starts_with_and_replaces_the_rest()
        {
            var kept = Fake.Of<IInitializableViewModel>();
            _navigation.Push(kept);
            _navigation.Push(typeof(CIdCreateAccountViewModel));

            // The first configuration item has the kept instance's type and carries "again". The
            // second item is a new login screen.
            _navigation.SetBackStack(new BackStackConfiguration(
                new BackStackConfigurationItem(kept.GetType(), "again"), new BackStackConfigurationItem(typeof(CIdLoginViewModel))));

            // The existing instance is reused, not recreated, and it is reinitialized with
            // "again". The CreateAccount screen, which is not in the configuration, is disposed.
            Assert.Same(kept, _stack.BackStack[0].ViewModel);
            Assert.Equal(new[] { kept.GetType(), typeof(CIdLoginViewModel) }, Screens());
            Assert.Equal(new[] { typeof(CIdCreateAccountViewModel) }, _disposed);
            Assert.Equal(new object[] { "again" }, _reinitialized);
        }

        [Fact]
        public void An_app_screen_that_must_be_redirected_opens_the_other_apps_back_stack()
        {
            // This screen is on the stack before the redirect, and the redirect replaces it.
            _navigation.Push(typeof(CIdCreateAccountViewModel));

            // TradeAppViewModel is never placed. The redirect to CopyTrading sets that app's
            // stack, which holds only the login screen.
            _navigation.Push(typeof(TradeAppViewModel));

            Assert.Equal(new[] { typeof(CIdLoginViewModel) }, Screens());
        }

        [Fact]
        public void A_navigation_that_fails_does_not_stop_the_next_one()
        {
            // The first check throws and every later check answers null (no redirect). The
            // multi-app fake is given no setup.
            var checks = 0;
            var redirection = Fake.Of<IAutomaticRedirectionTargetProvider>(("CheckIfRedirectionNeeded", (Func<object[], object>)(_ =>
                checks++ == 0 ? Task.FromException<AppKind?>(new InvalidOperationException("no connection")) : Task.FromResult<AppKind?>(null))));
            var navigation = new NavigationQueueManager(_inner, redirection, Fake.Of<IMultiAppBackStackService>());

            // This push fails inside the redirect check. The next push must still go through the
            // queue.
            navigation.Push(typeof(TradeAppViewModel));
            navigation.Push(typeof(CIdLoginViewModel));

            Assert.Equal(new[] { typeof(CIdLoginViewModel) }, Screens());
        }

        [Fact]
        public void Algo_closed_twice_by_the_back_stack_stays_undisposed_and_navigation_goes_on()
        {
            // Algo is one instance for the app: the back stack's items get the same view model at each visit.
            var algoDisposed = 0;
            // Counts Dispose calls on the one Algo instance.
            var algo = Fake.Of<IDisposableAutomateAppViewModel>(("Dispose", (Func<object[], object>)(_ => { algoDisposed++; return null; })));
            // Every visit to AutomateAppViewModel gets the same instance, and any other type gets
            // a new fake.
            var viewModels = Fake.Of<IViewModelFactory>(("Create", (Func<object[], object>)(args =>
                (Type)args[0] == typeof(AutomateAppViewModel) ? algo : Fake.Of<INavigatableViewModel>())));
            var mainThread = Fake.Of<IMainThreadDispatcher>(("ExecuteAsync", (Func<object[], object>)(args => { ((Action)args[0])(); return Task.CompletedTask; })));
            // The logger runs the operation it is given (its second argument) at once.
            var log = Fake.Of<ILongOperationLogger>(("Log", (Func<object[], object>)(args => { ((Action)args[1])(); return null; })));
            // The real dispose service, so that disposing an item reaches the view model.
            var dispose = new ThreadZoneAwareViewModelDisposeService(Fake.Of<IUIThreadZoneDetector>(), Fake.Of<IBlockingUIThreadMarshaller>());
            var items = new DroidBackStackItemFactory(Fake.Of<IViewModelUniqueKeyGenerator>(), viewModels, mainThread,
                Fake.Of<IThreadZoneAwareInitializationService>(), dispose, log);
            // A separate service over the same stack and state, with no redirect, built on the
            // real DroidBackStackItemFactory.
            var navigation = new NavigationQueueManager(new NavigationService(_stack, items, Fake.Of<IThreadZoneAwareInitializationService>(), _state,
                    Fake.Of<Mobile.Domain.Services.Apps.ICurrentAppService>(), Fake.Of<IBackStackStateValidationService>(),
                    new DeleteItemFromBackStackService(_stack, Fake.Of<IUIThreadDispatcher>(), Fake.Of<IKillApplicationService>(), _state)),
                Fake.Of<IAutomaticRedirectionTargetProvider>(("CheckIfRedirectionNeeded", Task.FromResult<AppKind?>(null))), Fake.Of<IMultiAppBackStackService>());

            // Bottom menu Algo, Trade, Algo, Trade, then Blotter.
            for (var visit = 0; visit < 2; visit++)
            {
                // SetBackStack with a single type replaces the whole stack with that one screen.
                navigation.SetBackStack(typeof(AutomateAppViewModel));
                Assert.Same(algo, _stack.BackStack.Single().ViewModel);
                navigation.SetBackStack(typeof(TradeAppViewModel));
            }

            navigation.SetBackStack(typeof(BlotterAppViewModel));

            // Algo's items left the stack twice, but the shared instance was never disposed.
            Assert.Equal(0, algoDisposed);
            Assert.Equal(new[] { typeof(BlotterAppViewModel) }, Screens());
        }

        [Fact]
        public void The_first_account_dialog_that_opens_the_in_app_browser_reports_it_though_its_close_disposes_it()
        {
            // Each action passed to the command factory, in the order the dialog created them.
            var commands = new List<Action>();
            // Closing disposes the dialog at once, as the navigation service does.
            var closing = Fake.Of<INavigationService>(("TryDisposeAndClose", (Func<object[], object>)(args => { ((IDisposable)args[0]).Dispose(); return null; })));
            var dialog = new CreateFirstAccountInBrowserDialogViewModel(Fake.Of<IBrowserService>(),
                Fake.Of<IMobileRelayCommandFactory>(("Create", (Func<object[], object>)(args => { commands.Add((Action)args[0]); return Fake.Of<IMobileCommand>(); }))),
                Fake.Of<ILogoutService>(), Fake.Of<IUrlForFirstAccountProvider>(("CreateFirstLiveAccountUrl", "https://app.brightmoor.example/live"), ("CreateFirstDemoAccountUrl", "https://app.brightmoor.example/demo")),
                Fake.Of<IBuildConfiguration>(("LiveAccountCreationBrowserBehavior", AccountCreationBrowserBehavior.OpenInternalBrowser)), closing,
                Fake.Of<IShowCreateAccountPageIfNoTradingAccountsService>());

            // Runs the first command the dialog created, with the build set to open the internal
            // browser.
            commands[0]();

            // The result is already set once the command returns, even though closing went through
            // Dispose.
            Assert.Equal(TaskStatus.RanToCompletion, dialog.ResultTask.Status);
            Assert.Equal(CreateFirstAccountInBrowserDialogResult.InternalBrowserOpened, dialog.ResultTask.Result);
        }

        /// <summary>As AutomateAppViewModel is, through its page view model.</summary>
        public interface IDisposableAutomateAppViewModel : IAutomateAppViewModel, IDisposable
        {
        }
    }
}
