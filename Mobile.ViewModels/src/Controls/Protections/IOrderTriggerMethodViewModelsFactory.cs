/*
 * Builds the list option view models for choosing an order trigger method.
 */
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IOrderTriggerMethodViewModelsFactory
    {
        IListOptionViewModelWithValue<OrderTriggerMethod>[] CreateAll();
    }
}
