/*
 * Filter screen for the strategy provider list. Each criterion pairs a nullable selected value
 * with a non-null array of offered options, and an async choose command per listed criterion lets
 * the user pick one. Three sliders cover commission rate, management fee and performance fee,
 * while ResetFiltersCommand and ApplyFilterCommand act on the whole set.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.Slider;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter
{
    public interface IStrategyProvidersFilterViewModel : INavigatableViewModel
    {
        /// <summary>
        /// These four choose commands have setters, while the account and strategy age commands are
        /// get-only, so only these four can be replaced after construction.
        /// </summary>
        [NotNull] IAsyncMobileRelayCommand ChooseStrategyFundsInManagementCommand { get; set; }
        [NotNull] IAsyncMobileRelayCommand ChooseFollowersCountCommand { get; set; }
        [NotNull] IAsyncMobileRelayCommand ChooseRoiPeriodCommand { get; set; }
        [NotNull] IAsyncMobileRelayCommand ChooseRoiPercentCommand { get; set; }
        [NotNull] IAsyncMobileRelayCommand ChooseAccountDialogCommand { get; }
        [NotNull] IAsyncMobileRelayCommand ChooseStrategyAgeCommand { get; }
        [NotNull] IMobileCommand ResetFiltersCommand { get; }
        [NotNull] IMobileCommand ApplyFilterCommand { get; }
        /// <summary>
        /// Each slider is non-null and handles one of the fee or rate bounds on its own.
        /// </summary>
        [NotNull] ISliderViewModel CommissionRateSliderViewModel { get; }
        [NotNull] ISliderViewModel ManagementFeeSliderViewModel { get; }
        [NotNull] ISliderViewModel PerformanceFeeSliderViewModel { get; }

        /// <summary>
        /// Every selected value allows null, so code reading them must treat null as a valid state.
        /// </summary>
        [CanBeNull]
        StrategyProviderAccountType SelectedAccountType { get; set; }

        [CanBeNull]
        StrategyAge SelectedStrategyAge { get; set; }

        [CanBeNull]
        StrategyRoi SelectedStrategyRoi { get; set; }

        [CanBeNull]
        StrategyRoiPeriod SelectedStrategyRoiPeriod { get; set; }

        [CanBeNull]
        StrategyFollowersAmount SelectedStrategyFollowersAmount { get; set; }

        [CanBeNull]
        StrategyFundsInManagement SelectedStrategyFundsInManagement { get; set; }

        /// <summary>
        /// The option arrays and all their items are annotated as never null.
        /// </summary>
        [NotNull, ItemNotNull]
        StrategyProviderAccountType[] AccountTypes { get; }

        [NotNull, ItemNotNull]
        StrategyAge[] StrategyAges { get; }

        [NotNull, ItemNotNull]
        StrategyRoi[] StrategyRois { get; }

        [NotNull, ItemNotNull]
        StrategyRoiPeriod[] StrategyRoiPeriods { get; }
        [NotNull, ItemNotNull]
        StrategyFollowersAmount[] StrategyFollowersAmounts { get; }

        [NotNull, ItemNotNull]
        StrategyFundsInManagement[] StrategyFundsInManagements { get; }
    }
}
