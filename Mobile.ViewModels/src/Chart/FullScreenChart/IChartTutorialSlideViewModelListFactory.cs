/*
 * Produces the list of tab view models used as chart tutorial slides.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartTutorialSlideViewModelListFactory
    {
        List<ITabViewModel> Create();
    }
}
