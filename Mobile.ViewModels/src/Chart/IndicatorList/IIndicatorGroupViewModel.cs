/*
 * Declares an indicator group item with a read-only id, a settable name and a remove command.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorGroupViewModel : IIndicatorCollectionItemViewModel
    {
        string Id { get; }
        string Name { get; set; }
        IMobileCommand RemoveCommand { get; }
    }
}
