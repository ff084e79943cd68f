/*
 * Marks a panel title view model that belongs to an indicator.
 */
namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IIndicatorTitleViewModel : IPanelTitleViewModel
    {
    }
}
