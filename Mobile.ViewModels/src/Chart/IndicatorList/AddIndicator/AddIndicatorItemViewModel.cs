/*
 * A list item for one indicator on the add-indicator screen. All behaviour comes from
 * IndicatorItemViewModelBase except the reaction in OnIndicatorAdded, which closes the screen.
 * AddIndicatorViewModel creates a close-screen service for itself and passes it to its item
 * factories.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class AddIndicatorItemViewModel : IndicatorItemViewModelBase
    {
        private readonly ICloseScreenService _closeScreenService;

        public AddIndicatorItemViewModel(
            IndicatorMetadata metadata,
            ISymbolContext symbolContext,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ICloseScreenService closeScreenService,
            IIndicatorLimitService indicatorLimitService,
            IIndicatorAnalyticService indicatorAnalyticService,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService)
            : base(
                metadata,
                symbolContext,
                mainThreadIndicatorService,
                chartFramePeriodContext,
                chartJsonContext,
                indicatorLimitService,
                indicatorAnalyticService,
                recentlyUsedIndicatorsService)
        {
            _closeScreenService = closeScreenService;
        }

        /// <summary>
        /// Overrides the base hook by closing the screen through the injected service.
        /// ChartRecentlyUsedIndicatorViewModel overrides the same hook to clear the selected sheet
        /// instead.
        /// </summary>
        protected override void OnIndicatorAdded()
        {
            _closeScreenService.Close();
        }
    }
}
