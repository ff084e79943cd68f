/*
 * A frame-period item variant that adds a navigation command, ClickCommand.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodFooterViewModel : IChartFramePeriodViewModelBase
    {
        INavigationCommand ClickCommand { get; }
    }
}
