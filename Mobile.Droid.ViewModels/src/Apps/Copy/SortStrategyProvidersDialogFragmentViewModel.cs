/*
 * Backs a sort-by dialog for the strategy providers list. The constructor snapshots the storage's
 * current filter settings as an immutable copy. Each of the four sort commands closes the dialog,
 * replaces only the sorting type in that copy, and passes the copy to the storage's ApplySorting.
 * Cancel only closes the dialog. Dispose disposes all five commands.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Core.Binding.Core;

namespace Mobile.Droid.ViewModels.Apps.Copy
{
    public class SortStrategyProvidersDialogFragmentViewModel : ViewModel, IDialogViewModel, ITitleProvider, IAnalyticIdProvider
    {
        public IMobileCommand CancelCommand { get; }
        public IMobileCommand SortByRoiCommand { get; }
        public IMobileCommand SortByCopiersCommand { get; }
        public IMobileCommand SortByCopyingCapitalCommand { get; }
        public IMobileCommand SortByRankCommand { get; }
        public string AnalyticScreenId => @"StrategyProvidersSortingDialog";
        public string Title => MobileStrings.SortBy;

        private readonly INavigationService _navigationService;

        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;
        /// <summary>
        /// Taken once in the constructor and never re-read, so changes the storage makes after the
        /// dialog opens are not reflected here.
        /// </summary>
        private ImmutableStrategyProvidersFilterSettings _filterSettings;

        public SortStrategyProvidersDialogFragmentViewModel(
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage)
        {
            _navigationService = navigationService;
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _filterSettings = _strategyProvidersFilterSettingsStorage.CurrentSettings.ToImmutable();

            SortByRoiCommand = navigationCommandFactory.Create(() => SortStrategyProvidersAndClose(StrategyProvidersSortingType.ByROI));
            SortByCopiersCommand = navigationCommandFactory.Create(() => SortStrategyProvidersAndClose(StrategyProvidersSortingType.ByCopiers));
            // The copying-capital option maps to the ByNominalValue sorting type.
            SortByCopyingCapitalCommand = navigationCommandFactory.Create(() => SortStrategyProvidersAndClose(StrategyProvidersSortingType.ByNominalValue));
            SortByRankCommand = navigationCommandFactory.Create(() => SortStrategyProvidersAndClose(StrategyProvidersSortingType.ByRank));
            CancelCommand = navigationCommandFactory.Create(Close);
        }

        private void SortStrategyProvidersAndClose(StrategyProvidersSortingType sortingType)
        {
            // Closing comes before the settings update, so the close request is already issued
            // even if applying the sort fails.
            Close();

            // The with expression builds a new copy with only SortingType changed. For example,
            // settings sorted ByRank become the same settings with ByROI when the ROI option is
            // chosen.
            _filterSettings = _filterSettings with { SortingType = sortingType };

            _strategyProvidersFilterSettingsStorage.ApplySorting(_filterSettings);
        }

        private void Close()
        {
            _navigationService.TryDisposeAndClose(this);
        }

        public void Dispose()
        {
            CancelCommand.Dispose();
            SortByRoiCommand.Dispose();
            SortByCopiersCommand.Dispose();
            SortByCopyingCapitalCommand.Dispose();
            SortByRankCommand.Dispose();
        }
    }
}
