/*
 * Declares an on-chart indicator group item with an id, a pinned flag and a command that toggles
 * the pin.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IOnChartIndicatorGroupViewModel : IIndicatorCollectionItemViewModel
    {
        string Id { get; }
        bool IsPinned { get; }
        IMobileCommand TogglePinCommand { get; }
    }
}
