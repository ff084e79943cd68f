/*
 * Marks a panel title view model showing spot prices.
 */
namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface ISpotPricesTitleViewModel : IPanelTitleViewModel
    {
    }
}
