using Core.Container;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>The card's factory, also what the overview's main tab asks for to make the card.</summary>
    public interface ISymbolOverviewMarketHoursCardViewModelFactory : IFactory<ISymbolContext, ISymbolOverviewMarketHoursCardViewModel>
    {
        ISymbolOverviewMarketHoursCardViewModel Create(ISymbolContext symbolContext);
    }
}
