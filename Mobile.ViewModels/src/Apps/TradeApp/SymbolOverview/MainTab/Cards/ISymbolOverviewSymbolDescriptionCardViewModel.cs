/*
 * Description card contract: HTML description text, image bytes with their own visibility flag,
 * and an overall visibility flag.
 */
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewSymbolDescriptionCardViewModel : ISymbolOverviewCardViewModel
    {
        bool IsVisible { get; }
        string DescriptionHtml { get; }
        byte[] ImageByteArray { get; }

        bool IsImageVisible { get; }
    }
}
