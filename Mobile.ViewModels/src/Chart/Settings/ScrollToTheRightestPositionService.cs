/*
 * Scrolls a chart panel back to its default start position. The viewport is read from the panel's
 * chart context once, in the constructor; each call builds a coordinate from the viewport's
 * DefaultStartIndex with 0 as its second value and passes it to ChangePosition with default
 * coercion.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Settings
{
  [Export("Chart", typeof(IScrollToTheRightestPositionService))]
  public class ScrollToTheRightestPositionService : IScrollToTheRightestPositionService
  {
    private readonly IPanelViewModel _panelViewModel;
    private readonly IViewPort _viewPort;

    public ScrollToTheRightestPositionService(IPanelViewModel panelViewModel)
    {
      _panelViewModel = panelViewModel;

      _viewPort = _panelViewModel.ChartContext.ViewPort;
    }

    public void ScrollToTheRightestPosition()
    {
      var rightPosition = new ChartXCoordinate(_viewPort.DefaultStartIndex, 0);

      _panelViewModel.ChangePosition(rightPosition, CoercionMode.Default);
    }
  }
}
