/*
 * Computes the Y transformation for one indicator panel view model.
 */
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IIndicatorPanelYTransformationCalculationService
    {
        IYTransformation Calculate(IIndicatorPanelViewModel panelViewModel);
    }
}
