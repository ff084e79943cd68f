/*
 * Wraps strings that are already formatted into a tier row view model; it does no formatting of
 * its own, and one instance is shared per application.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(ISymbolDynamicLeverageTierViewModelFactory))]
    public class SymbolDynamicLeverageTierViewModelFactory : ISymbolDynamicLeverageTierViewModelFactory
    {
        public ISymbolDynamicLeverageTierViewModel Create(string formattedVolume, string formattedLeverage)
        {
            return new SymbolDynamicLeverageTierViewModel(formattedVolume, formattedLeverage);
        }
    }
}
