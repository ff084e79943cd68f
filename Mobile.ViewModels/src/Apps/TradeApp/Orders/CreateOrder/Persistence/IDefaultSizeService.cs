using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    /// <summary>
    /// Default order size of a symbol in one size kind (units, lots or stake).
    /// </summary>
    public interface IDefaultSizeService
    {
        Size GetDefaultSizeForSymbol(ISymbol symbol, DefaultOrderSizeGroup group);

        Size GetDefaultSizeForTutorial(ISymbol symbol);

        void SetDefaultSizeForSymbol(ISymbol symbol, DefaultOrderSizeGroup group, Size size);
    }
}
