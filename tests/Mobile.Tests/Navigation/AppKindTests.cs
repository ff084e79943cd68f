/*
 * Ties each app name to the view model it opens and checks the paths that use those names. The
 * first test maps every name to its view model and back. The second builds each name's back stack
 * with every feature switched on and checks that Trade is not redirected. The third asks for the
 * funds action before the KYC settings are ready, then raises their ready event and expects the
 * embedded funds screen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.BrokerConfiguration;
using Core.GuiSettings.Kyc;
using Core.GuiSettings.Model;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Invite;
using Mobile.Domain.Parameters;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.Services.App;
using Mobile.Domain.Social;
using Mobile.Domain.User;
using Mobile.Tests.Apps;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace Mobile.Tests.Navigation
{
    /// <summary>The names the bottom menu, the back handlers, the saved last app and the maps give the apps, and where they lead.</summary>
    public class AppKindTests
    {
        // Each name the code uses, with the app it means.
        private static readonly (AppKind Name, Type App)[] Names =
        {
            (AppKind.Trade, typeof(TradeAppViewModel)), (AppKind.Main, typeof(TradeAppViewModel)), (AppKind.TradeApp, typeof(TradeAppViewModel)),
            (AppKind.Quotes, typeof(TradeAppViewModel)), (AppKind.Watchlist, typeof(TradeAppViewModel)), (AppKind.Menu, typeof(TradeAppViewModel)),
            (AppKind.Chart, typeof(TradeAppViewModel)), (AppKind.ReferPartner, typeof(TradeAppViewModel)),
            (AppKind.Copy, typeof(CopyAppViewModel)), (AppKind.CopyTrading, typeof(CopyAppViewModel)),
            (AppKind.Automate, typeof(AutomateAppViewModel)), (AppKind.Algo, typeof(AutomateAppViewModel)), (AppKind.AlgoTrading, typeof(AutomateAppViewModel)),
            (AppKind.FundsManagement, typeof(FundsManagementViewModel)), (AppKind.Deposit, typeof(FundsManagementViewModel)), (AppKind.Portfolio, typeof(FundsManagementViewModel)),
            (AppKind.Blotter, typeof(BlotterAppViewModel)), (AppKind.Chat, typeof(ChatAppViewModel)), (AppKind.Invite, typeof(InviteAppViewModel)),
        };

        /// <summary>
        /// Several names share one view model, yet ToAppKind gives one value per type, so this
        /// passes only where names listed for the same view model are equal AppKind values.
        /// </summary>
        [Fact]
        public void Every_name_of_an_app_maps_to_its_view_model_and_back()
        {
            foreach (var (name, app) in Names)
            {
                Assert.Equal(app, name.ToViewModelType());
                Assert.Equal(name, app.ToAppKind());
            }
        }

        [Fact]
        public void Every_name_builds_its_apps_back_stack_and_the_trade_app_is_never_redirected()
        {
            // Every feature flag is on, so each app's own back stack is built and none is left out
            // for being disabled.
            var broker = Fake.Of<IBrokerConfiguration>(("IsBottomMenuEnabled", true), ("IsCopyEnabled", true), ("IsAutomateEnabled", true),
                ("IsBlotterEnabled", true), ("IsFundsManagementEnabled", true));
            var brokers = Fake.Of<IBrokerConfigurationRepository>(("CurrentBrokerConfiguration", broker));
            var build = Fake.Of<IBuildConfiguration>(("ChatEnabled", true), ("CrossBrokerType", CrossBrokerType.OnePassword));
            var invite = Fake.Of<IInviteAppEnabilityProvider>(("IsInviteAppEnabled", true));
            // The funds fake answers with a one-item stack holding FundsManagementViewModel and
            // the first argument it was given.
            var funds = Fake.Of<IFundsManagementBackStackService>(("GetAvailableBackStack", (Func<object[], object>)(args =>
                Task.FromResult<IBackStackConfiguration>(new BackStackConfiguration(new BackStackConfigurationItem(typeof(FundsManagementViewModel), args[0]))))));
            var stacks = new MultiAppBackStackService(brokers, funds, build, invite);

            foreach (var (name, app) in Names)
            {
                // Blocks until the stack is built; no synchronization context is in play, so this
                // can't deadlock on a posted continuation.
                var stack = stacks.GetBackStack(name, null, PublicCancellationToken.None).GetAwaiter().GetResult();
                // The last entry is the app that ends up shown, whatever screens come before it in
                // the stack.
                Assert.Equal(app, stack.BackStack.Last().ViewModelType);
            }

            var redirection = new AutomaticRedirectionTargetProvider(null, brokers, invite, null, build, Fake.Of<ILastShownAppPersistenceService>());
            // Null means no redirection for the trade app.
            Assert.Null(redirection.CheckIfRedirectionNeeded(AppKind.Trade, null, PublicCancellationToken.None).GetAwaiter().GetResult());
        }

        [Fact]
        public void A_live_account_with_a_submitted_profile_leads_to_the_funds_screen_once_the_kyc_settings_load()
        {
            // The broker's KYC settings come only with their provider's ready; the country's setting lets a submitted
            // profile deposit.
            var ready = false;
            // The fake's event add and remove accessors put handlers into this delegate, so the
            // test can raise IsReadyChanged itself.
            Action readyChanged = null;
            // IsReady and Settings read the captured flag on each call, so Settings stays null
            // until the flag is set.
            var kyc = Fake.Of<IKycSettingsProvider>(("IsReady", (Func<object[], object>)(_ => ready)),
                ("Settings", (Func<object[], object>)(_ => ready ? new KycGuiSettings { KycPerCountrySettingsSection = { IsDepositWhenStatusSubmittedEnabled = true } } : null)),
                ("add_IsReadyChanged", (Func<object[], object>)(args => readyChanged += (Action)args[0])),
                ("remove_IsReadyChanged", (Func<object[], object>)(args => readyChanged -= (Action)args[0])));
            var calculator = new FundsManagementActionCalculator(
                Fake.Of<IKycProfileRepository>(("IsReady", true), ("KycProfile", Fake.Of<IKycProfile>(("Status", Status.Submitted)))),
                Fake.Of<ICurrentTraderAccountProvider>(("IsReady", true), ("CurrentTraderAccount", Fake.Of<ICIdTraderAccount>(("IsLive", true)))),
                Fake.Of<IBuildConfiguration>(("EmbeddedDepositWithdrawalConfiguration", new EmbeddedDepositWithdrawalConfiguration { IsEnabled = true })),
                Fake.Of<IBrokerConfigurationRepository>(("CurrentBrokerConfiguration", Fake.Of<IBrokerConfiguration>(("IsFundsManagementEnabled", true)))),
                Fake.Of<IGuiSettings<ProfileManagementSettingsSection>>(("IsReady", true), ("Section", new ProfileManagementSettingsSection { IsFluidOnboardingEnabled = true })),
                null, kyc, null, Fake.Of<ISharingStatusDetectionService>(), Fake.Of<ISponsorInfoRepository>());

            // Requested while the KYC provider still reports not ready and has no settings.
            var action = calculator.GetAvailableFundsManagementAction(null, PublicCancellationToken.None);
            ready = true;
            // Flips the flag before raising the event, so subscribers that re-read IsReady and
            // Settings see the loaded values.
            readyChanged?.Invoke();

            // A live account, a submitted profile, the country's deposit-when-submitted setting
            // and embedded funds management being enabled lead to the embedded funds screen.
            Assert.Equal(FundsManagementAction.OpenEmbeddedFundsManagement, action.GetAwaiter().GetResult());
        }
    }
}
