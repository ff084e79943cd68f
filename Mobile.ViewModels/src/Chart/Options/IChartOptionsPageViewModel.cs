/*
 * Declares the chart options page, which is navigated to with its parameter, reports an analytic
 * id and holds the option list view model.
 */
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionsPageViewModel : INavigatableViewModelWithParameter<ChartOptionListViewModelParameter>, IAnalyticIdProvider
    {
        IChartOptionListViewModel ChartOptionListViewModel { get; }
    }
}
