/*
 * Add-funds screen for an existing follower. The user picks an account and enters an amount, and
 * an async command tracks busy state while funds are added. The strategy title, currency name,
 * digits and formatted equity each come from their own view model. Navigation, title, analytics id
 * and validation come from the base interfaces.
 */
using Core.Binding.Core;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds
{
    public interface IAddFundsViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, IViewModelWithValidation
    {
        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        IAccountSelectorViewModel AccountSelectorViewModel { get; }
        IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel { get; }

        decimal Amount { get; set; }
        IAsyncMobileRelayCommandWithBusy AddFundsCommand { get; }

        string AvailableFundsString { get; }
        IThreadSafeValueSourceViewModel<string> FormattedEquityViewModel { get; }

        bool IsWarningMessageVisible { get; }
        IMobileCommand OpenAmountTooltipCommand { get; }
        IValueSourceViewModel<int> CurrencyDigitsViewModel { get; }
        /// <summary>
        /// AvailableFunds is nullable, so null must be handled separately from zero;
        /// AvailableFundsString is the separate text member.
        /// </summary>
        decimal? AvailableFunds { get; }
        bool IsInitialized { get; }
        IFollower Follower { get; }
    }
}
