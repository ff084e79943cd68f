/*
 * Maps one domain blotter item to its blotter item view model.
 */
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    public interface IBlotterItemViewModelFactory
    {
        IBlotterItemViewModel Create(IBlotterItem item);
    }
}
