/*
 * Stores a default order size value for each pair of symbol and size group. TryGetDefaultValueFor
 * follows the try pattern and returns false when no value is stored.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Orders.Create.Persistence
{
    public interface INewOrdersPersistenceService
    {
        bool TryGetDefaultValueFor(ISymbol symbol, DefaultOrderSizeGroup group, out decimal value);

        void SetDefaultValue(ISymbol symbol, DefaultOrderSizeGroup group, decimal value);
    }
}
