/*
 * Formats a tier's leverage as a ratio string, so a leverage of 100 becomes "1:100"; one instance
 * is shared per application.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(ISymbolDynamicLeverageTierLeverageFormattingService))]
    public class SymbolDynamicLeverageTierLeverageFormattingService : ISymbolDynamicLeverageTierLeverageFormattingService
    {
        public string Format(decimal leverage)
        {
            return $"1:{leverage}";
        }
    }
}
