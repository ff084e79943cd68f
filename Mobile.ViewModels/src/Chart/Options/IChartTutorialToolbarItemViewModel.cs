/*
 * Toolbar item contract that adds no members to IToolbarItemViewModel.
 */
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartTutorialToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
