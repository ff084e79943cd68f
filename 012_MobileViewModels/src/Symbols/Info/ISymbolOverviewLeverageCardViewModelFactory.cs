using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Instrumentation.ValueStorage;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>The card's factory, also what the overview's main tab asks for to make the card.</summary>
    public interface ISymbolOverviewLeverageCardViewModelFactory : IFactory<ISymbolContext, ISymbolOverviewLeverageCardViewModel>
    {
        ISymbolOverviewLeverageCardViewModel Create(ISymbolContext symbolContext);
        ISymbolOverviewLeverageCardViewModel Create(ISymbolContext symbolContext, IValueStorageBase<bool> isExpandedStorage);
    }
}
