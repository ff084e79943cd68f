/*
 * Declares the add-indicator screen, which is navigated to with its parameters and reports an
 * analytic id. It exposes a grouped expandable list and a flat filtered list beside a settable
 * filter text. Flags tell which of the two lists is visible, and a command clears the filter.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IAddIndicatorViewModel : INavigatableViewModelWithParameter<AddIndicatorViewModelParameters>, IAnalyticIdProvider
    {
        string FilterText { get; set; }
        UIThreadCollection<IIndicatorItemViewModelBase> FilteredIndicators { get; }
        bool IsGroupedListVisible { get; }
        bool IsFilteredListVisible { get; }
        IExpandableCollectionAdapter GroupedIndicators { get; }
        IMobileCommand ClearFilterCommand { get; }
    }
}
