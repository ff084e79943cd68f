/*
 * Creates a leverage card for a symbol context; the second overload also takes a storage for the
 * bool expanded state.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Instrumentation.ValueStorage;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewLeverageCardViewModelFactory
    {
        ISymbolOverviewLeverageCardViewModel Create(ISymbolContext symbolContext);
        ISymbolOverviewLeverageCardViewModel Create(ISymbolContext symbolContext, IValueStorageBase<bool> isExpandedStorage);
    }
}
