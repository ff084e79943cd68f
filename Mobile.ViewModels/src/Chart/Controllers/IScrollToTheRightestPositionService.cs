/*
 * Scrolls the chart to its rightmost position, the state IViewPort.AtTheRightestPosition reports.
 */
namespace Mobile.ViewModels.Chart.Controllers
{
    public interface IScrollToTheRightestPositionService
    {
        void ScrollToTheRightestPosition();
    }
}
