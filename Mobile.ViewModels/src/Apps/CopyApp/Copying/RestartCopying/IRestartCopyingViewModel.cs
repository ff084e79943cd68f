/*
 * Restart-copying screen. It mirrors the add-funds screen's amount, account selector, currency,
 * equity and tooltip members, but runs RestartCopyingCommand instead. It adds warnings, errors and
 * fees view models; the errors and fees types come from the start-copying namespace. It also
 * exposes a minimum investment in account currency.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    public interface IRestartCopyingViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, IViewModelWithValidation
    {
        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        IAccountSelectorViewModel AccountSelectorViewModel { get; }
        IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel { get; }

        decimal Amount { get; set; }
        IAsyncMobileRelayCommandWithBusy RestartCopyingCommand { get; }

        string AvailableFundsString { get; }
        IThreadSafeValueSourceViewModel<string> FormattedEquityViewModel { get; }
        IMobileCommand OpenAmountTooltipCommand { get; }
        IValueSourceViewModel<int> CurrencyDigitsViewModel { get; }
        decimal? AvailableFunds { get; }
        bool IsInitialized { get; }

        IRestartCopyingWarningsViewModel WarningsViewModel { get; }
        IStartCopyingErrorsViewModel ErrorsViewModel { get; }
        /// <summary>
        /// Both this and AvailableFunds are nullable, so any comparison between them must handle
        /// null on either side.
        /// </summary>
        decimal? MinInvestmentInAccountCurrency { get; }
        IStartCopyingFeesViewModel FeesViewModel { get; }
    }
}
