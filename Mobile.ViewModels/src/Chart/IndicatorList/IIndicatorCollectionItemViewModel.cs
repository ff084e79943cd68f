/*
 * Declares the base for indicator list entries: a view model with a sort order, its parent's sort
 * order, and disposal.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorCollectionItemViewModel : IViewModel, ISortOrder, System.IDisposable
    {
        int ParentSortOrder { get; }
    }
}
