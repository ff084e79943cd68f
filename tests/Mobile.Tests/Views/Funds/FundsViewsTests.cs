using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Xunit;

namespace Mobile.Tests.Views.Funds
{
    /// <summary>The funds, KYC, invite and feed screens, opened through the navigation as the app opens them.</summary>
    [Collection("Droid start")]
    public class FundsViewsTests
    {
        private readonly DroidStartFixture _start;

        public FundsViewsTests(DroidStartFixture start)
        {
            _start = start;
        }

        [Fact]
        public void TheDepositTabBindsTheDemoFormAndItsErrors()
        {
            Assert.True(_start.MainContainerBuilt);
            ScreenHost.Show<FundsManagementAppView>(_start, ScreenHost.Create<FundsManagementViewModel>(new FundsManagementViewModelParameters()));
            var tab = ScreenHost.Find<DepositTabView>(_start);
            Assert.NotNull(tab);

            var amount = _start.OnUIThread(() => tab.View.FindViewById<EditText>(Resource.Id.FundsDepositTab_AmountEditText));
            _start.OnUIThread(() => amount.Text = "250");
            Assert.Equal(250m, _start.OnUIThread(() => tab.DataContext.DepositDemoViewModel.Amount));
            Assert.Equal(_start.OnUIThread(() => tab.DataContext.DepositDemoViewModel.Account ?? ""),
                         _start.OnUIThread(() => tab.View.FindViewById<TextView>(Resource.Id.FundsDepositTab_AccountTextView).Text ?? ""));
            Assert.Equal(_start.OnUIThread(() => tab.DataContext.DepositDemoViewModel.ApplyCommand.CanExecute()),
                         _start.OnUIThread(() => tab.View.FindViewById<Button>(Resource.Id.FundsDepositTab_ApplyButton).Enabled));

            _start.OnUIThread(() => amount.Text = "-5");
            Assert.NotNull(_start.WaitFor(() => amount.Error));
        }
    }
}
