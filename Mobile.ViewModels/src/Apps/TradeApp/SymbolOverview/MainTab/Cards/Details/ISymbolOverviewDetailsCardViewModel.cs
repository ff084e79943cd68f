/*
 * Details card contract: a block of symbol property view models, an inverted rate view model with
 * its own visibility flag, and the symbol description text.
 */
using Mobile.ViewModels.Symbols.Info;
using Core.Binding.Core;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    public interface ISymbolOverviewDetailsCardViewModel : ISymbolOverviewCardViewModel
    {
        IEnumerable<ISymbolPropertyViewModel> PropertiesBlock { get; }
        IInvertedRateViewModel InvertedRate { get; }

        bool IsInvertedRateVisible { get; }
        string SymbolDescription { get; }
    }
}
