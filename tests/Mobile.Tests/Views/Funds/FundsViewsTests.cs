/*
 * Drives the funds management, KYC, partner centre, follow-us, feed and HTML viewer screens in the
 * started Android app, and checks that each view shows its view model's values and passes typing
 * back. Each test first asserts that the fixture built the main container. It then makes a view
 * model through ScreenHost.Create or the resolver and shows it with ScreenHost.Show. Widgets and
 * view model values are both read through the fixture's OnUIThread, so the two sides are compared
 * on the same thread. xUnit disposes the class after every test, so ScreenHost.CloseAll runs once
 * per test, whether the test passed or failed.
 */
using System.Linq;
using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.Blotter;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.FollowUs;
using Mobile.Droid.miriNex.Views.Kyc;
using Mobile.Droid.miriNex.Views.PartnerProgram;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.FollowUs;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Xunit;

namespace Mobile.Tests.Views.Funds
{
    /// <summary>The funds, KYC, partner, follow-us and feed screens with view models that the app's container makes.</summary>
    [Collection("Droid start")]
    public class FundsViewsTests : System.IDisposable
    {
        /// <summary>
        /// The fixture given to every test of the collection; all widget reads and writes, and the
        /// waits, go through it.
        /// </summary>
        private readonly DroidStartFixture _start;

        public FundsViewsTests(DroidStartFixture start)
        {
            _start = start;
        }

        /// <summary>
        /// Runs after each test, including a failed one, so the screens shown by one test are not
        /// left under the next.
        /// </summary>
        public void Dispose() => ScreenHost.CloseAll(_start);

        [Fact]
        public void TheDepositTabBindsTheDemoFormAndItsErrors()
        {
            Assert.True(_start.MainContainerBuilt);
            ScreenHost.Show<FundsManagementAppView>(_start, ScreenHost.Create<FundsManagementViewModel>(new FundsManagementViewModelParameters()));
            var tab = ScreenHost.Find<DepositTabView>(_start);
            Assert.NotNull(tab);

            // The amount field is fetched once on the UI thread and reused. Typing 250 into it
            // must reach the demo deposit view model's Amount as the decimal 250.
            var amount = _start.OnUIThread(() => tab.View.FindViewById<EditText>(Resource.Id.FundsDepositTab_AmountEditText));
            _start.OnUIThread(() => amount.Text = "250");
            Assert.Equal(250m, _start.OnUIThread(() => tab.DataContext.DepositDemoViewModel.Amount));
            // Both sides fall back to an empty string, so a null account and an empty account text
            // count as equal.
            Assert.Equal(_start.OnUIThread(() => tab.DataContext.DepositDemoViewModel.Account ?? ""),
                         _start.OnUIThread(() => tab.View.FindViewById<TextView>(Resource.Id.FundsDepositTab_AccountTextView).Text ?? ""));
            // The apply button's Enabled must follow ApplyCommand.CanExecute, whichever value it
            // has now.
            Assert.Equal(_start.OnUIThread(() => tab.DataContext.DepositDemoViewModel.ApplyCommand.CanExecute()),
                         _start.OnUIThread(() => tab.View.FindViewById<Button>(Resource.Id.FundsDepositTab_ApplyButton).Enabled));

            // A negative amount must put a validation error on the field. WaitFor's result is
            // asserted non-null, so the error may come after the binding's round trip.
            _start.OnUIThread(() => amount.Text = "-5");
            Assert.NotNull(_start.WaitFor(() => amount.Error));
        }
    

        [Fact]
        public void AFundsScreenOpenedAgainAfterItsCloseHasTabsOfItsOwn()
        {
            // The back stack disposes the funds screen it closes: the next one must not get its tabs back (the deposit
            // tab showed the account of before, and closing the screen again threw).
            Assert.True(_start.MainContainerBuilt);
            // The first screen's tabs are copied to an array before it is disposed, so they can
            // still be compared after the dispose.
            var first = ScreenHost.Create<FundsManagementViewModel>(new FundsManagementViewModelParameters());
            var firstTabs = _start.OnUIThread(() => first.TabViewModelCollection.ToArray());
            // ScreenHost.OnMainThread takes a function that returns a task, so the synchronous
            // Dispose is wrapped with Task.FromResult.
            ScreenHost.OnMainThread(() => { first.Dispose(); return System.Threading.Tasks.Task.FromResult(0); });
            var second = ScreenHost.Create<FundsManagementViewModel>(new FundsManagementViewModelParameters());
            var secondTabs = _start.OnUIThread(() => second.TabViewModelCollection.ToArray());

            // Exactly two tabs are expected: Single below throws unless there is one deposit tab
            // and one withdrawal tab.
            Assert.Equal(2, secondTabs.Length);
            // The deposit tabs are told apart by their demo view models, which hold the account
            // that was shown.
            Assert.NotSame(firstTabs.OfType<IDepositTabViewModel>().Single().DepositDemoViewModel, secondTabs.OfType<IDepositTabViewModel>().Single().DepositDemoViewModel);
            Assert.NotSame(firstTabs.OfType<IWithdrawalTabViewModel>().Single(), secondTabs.OfType<IWithdrawalTabViewModel>().Single());
            // The second screen is disposed too, so its tabs do not outlive the test.
            ScreenHost.OnMainThread(() => { second.Dispose(); return System.Threading.Tasks.Task.FromResult(0); });
        }

        [Fact]
        public void TheFundsScreenOpensOnTheWantedTab()
        {
            // As the back stack does, the screen is bound before its view model is initialized: the pager took its first
            // page when the tabs came and wrote it back over the view model's wanted tab.
            Assert.True(_start.MainContainerBuilt);
            // The factory's Create makes the view model without parameters, so it can be bound
            // before it is initialized.
            var funds = ScreenHost.OnMainThread(() => System.Threading.Tasks.Task.FromResult(
                Core.Tools.Application.Resolver.Instance.Resolve<Core.Container.IFactory<FundsManagementViewModel>>().Create()));
            ScreenHost.Show<FundsManagementAppView>(_start, funds);
            // Initializing after Show asks for the withdrawal tab. The checks below fail if the
            // pager's first page wrote the deposit tab back.
            ScreenHost.OnMainThread(() => System.Threading.Tasks.Task.FromResult(funds.InitializeAsync(
                new FundsManagementViewModelParameters { DesiredTabKind = FundsManagementTabKind.Withdrawal })));

            // Both the shown view and the view model's selection must be the withdrawal tab.
            Assert.NotNull(ScreenHost.Find<WithdrawalTabView>(_start));
            Assert.IsAssignableFrom<IWithdrawalTabViewModel>(_start.OnUIThread(() => funds.SelectedTabViewModel));
        }

        [Fact]
        public void TheKycPartnerAndFollowUsScreensBindTheirCommands()
        {
            Assert.True(_start.MainContainerBuilt);
            // The KYC sections come with the profile from the server; the page's own command is there before.
            var kyc = ScreenHost.Show<ActivateAccountView>(_start, ScreenHost.Create<IActivateAccountViewModel>(new ActivateAccountViewModelParameters()));
            // The continue-or-activate button's text and Enabled must follow the page's own
            // command, which exists before any profile arrives.
            var activate = _start.OnUIThread(() => kyc.View.FindViewById<Button>(Resource.Id.KycActivate_ContinueOrActivate));
            Assert.Equal(_start.OnUIThread(() => kyc.DataContext.ContinueOrActivateCommandText ?? ""), _start.OnUIThread(() => activate.Text ?? ""));
            Assert.Equal(_start.OnUIThread(() => kyc.DataContext.ContinueOrActivateCommand.CanExecute()), _start.OnUIThread(() => activate.Enabled));

            ScreenHost.Show<PartnerCenterView>(_start, ScreenHost.Create<PartnerCenterViewModel>());
            // The refer tab's view is found after the partner centre is shown; the test fails at
            // once if it is not there.
            var refer = ScreenHost.Find<ReferTabView>(_start);
            Assert.NotNull(refer);
            // The link text shown must equal the referral share link, with null taken as empty on
            // both sides.
            Assert.Equal(_start.OnUIThread(() => refer.DataContext.ReferralShareLinkViewModel.Link ?? ""),
                         _start.OnUIThread(() => refer.View.FindViewById<TextView>(Resource.Id.PartnerRefer_Link).Text ?? ""));

            var followUs = ScreenHost.Show<FollowUsView>(_start, ScreenHost.Create<IFollowUsViewModel>());
            // The follow-us button's Enabled must follow its command's CanExecute.
            Assert.Equal(_start.OnUIThread(() => followUs.DataContext.TelegramCommand.CanExecute()),
                         _start.OnUIThread(() => followUs.View.FindViewById<Button>(Resource.Id.FollowUs_TelegramButton).Enabled));
        }

        [Fact]
        public void TheFeedAndTheHtmlViewerBindTheirViewModels()
        {
            Assert.True(_start.MainContainerBuilt);
            var feed = ScreenHost.Show<BlotterAppView>(_start, ScreenHost.Create<BlotterAppViewModel>());
            // The feed is an app the main page follows; it goes when the test ends.
            using var feedViewModel = feed.DataContext;
            Assert.NotNull(feed);
            // The recycler's adapter must hold as many items as the feed view model's Items.
            Assert.Equal(_start.OnUIThread(() => feed.DataContext.Items.Count),
                         _start.OnUIThread(() => feed.View.FindViewById<DecoratedRecyclerView>(Resource.Id.BlotterApp_Items).Adapter.ItemCount));
            // The no-events text is visible exactly when the view model says so; any other
            // visibility counts as hidden.
            Assert.Equal(_start.OnUIThread(() => feed.DataContext.IsNoEventsFoundTextVisible),
                         _start.OnUIThread(() => feed.View.FindViewById<TextView>(Resource.Id.BlotterApp_NoEventsTextView).Visibility == Android.Views.ViewStates.Visible));

            // The HTML viewer gets a title and a small body as parameters.
            var html = ScreenHost.Show<HtmlViewerView>(_start, ScreenHost.Create<HtmlViewerViewModel>(new HtmlViewerViewModelParameters { Title = "Notice", Html = "<p>Markets close early</p>" }));
            // The title parameter must be shown as the title text unchanged.
            Assert.Equal("Notice", _start.OnUIThread(() => html.View.FindViewById<TextView>(Resource.Id.HtmlViewer_Title).Text));
            // The body's words must appear in the web view's Url.
            Assert.Contains("Markets close early", _start.OnUIThread(() => html.View.FindViewById<Android.Webkit.WebView>(Resource.Id.HtmlViewer_WebView).Url));
        }
    }
}
