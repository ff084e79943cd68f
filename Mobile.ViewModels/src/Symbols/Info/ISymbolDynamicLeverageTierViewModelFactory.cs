/*
 * Builds a tier view model from volume and leverage strings that are already formatted.
 */
namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolDynamicLeverageTierViewModelFactory
    {
        ISymbolDynamicLeverageTierViewModel Create(string formattedVolume, string formattedLeverage);
    }
}
