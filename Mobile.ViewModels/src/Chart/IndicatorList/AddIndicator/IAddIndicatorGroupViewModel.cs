/*
 * Declares an expandable group of add-indicator items, with a display name and a command that
 * toggles expansion.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IAddIndicatorGroupViewModel : IExpandableGroup<IIndicatorItemViewModelBase>, System.IDisposable
    {
        string Name { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
