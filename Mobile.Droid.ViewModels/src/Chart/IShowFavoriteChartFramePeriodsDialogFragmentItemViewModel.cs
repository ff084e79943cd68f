/*
 * One entry in the favorite chart periods dialog: on top of its chart frame period, it has a
 * title, a selected state and a click command.
 */
using Mobile.ViewModels.Base;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Core.Binding.Core;

namespace Mobile.Droid.ViewModels.Chart
{
    public interface IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel : IViewModelWithChartFramePeriod
    {
        bool IsSelected { get; }
        IMobileCommand ClickCommand { get; }
        string Title { get; }
    }
}
