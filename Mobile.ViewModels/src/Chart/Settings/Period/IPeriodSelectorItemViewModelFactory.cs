/*
 * Builds one selector item from the three services and contexts that the tab factories take. It
 * also takes the period the item stands for, its selection state and a boolean context that tells
 * whether it is applied.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public interface IPeriodSelectorItemViewModelFactory
    {
        IPeriodSelectorItemViewModel Create(
            ICloseScreenService closeScreenService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ChartFramePeriod chartFramePeriod,
            bool isSelected,
            IContext<bool> isAppliedContext);
    }
}
