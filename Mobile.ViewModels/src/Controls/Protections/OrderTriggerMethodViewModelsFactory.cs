using System;
using System.Linq;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// One option per trigger side an order can be sent with, in declaration order (Default is Trade again, and Price
    /// triggers a take profit, not a side the server takes). The strings have no localized titles, so the method's
    /// name is shown.
    /// </summary>
    public class OrderTriggerMethodViewModelsFactory : IOrderTriggerMethodViewModelsFactory
    {
        private readonly IListOptionViewModelsFactory _listOptionViewModelsFactory;

        public OrderTriggerMethodViewModelsFactory(IListOptionViewModelsFactory listOptionViewModelsFactory)
        {
            _listOptionViewModelsFactory = listOptionViewModelsFactory;
        }

        public IListOptionViewModelWithValue<OrderTriggerMethod>[] CreateAll()
        {
            return Enum.GetValues(typeof(OrderTriggerMethod))
                .Cast<OrderTriggerMethod>()
                .Distinct()
                .Where(method => method != OrderTriggerMethod.Price)
                .Select(method => _listOptionViewModelsFactory.Create(method.ToString, method, false))
                .ToArray();
        }
    }
}
