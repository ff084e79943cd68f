/*
 * Extends the filtered close-positions screen with a symbol search view model, so symbols can also
 * be chosen.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface
        IExtendedCloseFilteredPositionsViewModel : ICloseFilteredPositionsViewModel
    {
        ISymbolSearchViewModel SymbolSearchViewModel { get; }
    }
}
