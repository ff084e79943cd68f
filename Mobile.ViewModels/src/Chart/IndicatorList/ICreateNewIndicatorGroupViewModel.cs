/*
 * Declares an indicator collection item whose visibility can be set as well as read.
 */
namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface ICreateNewIndicatorGroupViewModel : IIndicatorCollectionItemViewModel
    {
        bool IsVisible { get; set; }
    }
}
