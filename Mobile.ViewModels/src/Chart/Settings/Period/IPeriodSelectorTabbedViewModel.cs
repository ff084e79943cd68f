/*
 * Tabbed period selector page, navigated to with init parameters that are keyed by
 * PeriodSelectorTabKind.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public interface IPeriodSelectorTabbedViewModel : ITabbedPageViewModel, INavigatableViewModelWithParameter<TabbedViewModelInitParameters<PeriodSelectorTabKind>>
    {
    }
}
