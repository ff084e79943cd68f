/*
 * Remove-funds screen. It holds the entered amount and the amount available to remove, fee texts
 * with their tooltip commands, a formatted equity, warnings, an account selector, and an async
 * remove command that tracks busy state. Currency name, equity and the stop-loss warning come from
 * thread-safe value source view models. Digits come from a plain value source view model.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    public interface IRemoveFundsViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, IViewModelWithValidation
    {
        decimal Amount { get; set; }
        /// <summary>
        /// Unlike AvailableFunds on the add-funds and restart screens, this value is not nullable,
        /// so it always holds a number.
        /// </summary>
        decimal AvailableToRemove { get; }
        string PerformanceFeeString { get; }
        string ManagementFeeString { get; }
        IThreadSafeValueSourceViewModel<string> FormattedEquityViewModel { get; }
        string AvailableToRemoveString { get; }
        bool IsWarningMessageVisible { get; }
        /// <summary>
        /// As a nullable bool it has a third state, null, besides true and false, and bindings must
        /// handle that state explicitly.
        /// </summary>
        IThreadSafeValueSourceViewModel<bool?> IsWarningMessageAboutDeactivatedOfStopLossVisible { get; }
        IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel { get; }
        IValueSourceViewModel<int> CurrencyDigitsViewModel { get; }
        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
        IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
        IMobileCommand OpenManagementFeeTooltipCommand { get; }
        IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }
        IMobileCommand RemoveFundsInfoTooltipCommand { get; }
        IAsyncMobileRelayCommandWithBusy RemoveFundsCommand { get; }
        IAccountSelectorViewModel AccountSelectorViewModel { get; }

        bool IsInitialized { get; }
    }
}
