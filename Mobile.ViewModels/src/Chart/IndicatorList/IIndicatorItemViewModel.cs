/*
 * Declares one indicator entry in the collection. It expands into named parameter view models and
 * carries its name, a parameter summary string and an instance id, plus remove and expand-toggle
 * commands.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorItemViewModel : IExpandableGroup<INamedParameterViewModel>, IIndicatorCollectionItemViewModel
    {
        string Name { get; }
        string Parameters { get; }
        string InstanceId { get; }
        IMobileCommand RemoveCommand { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
