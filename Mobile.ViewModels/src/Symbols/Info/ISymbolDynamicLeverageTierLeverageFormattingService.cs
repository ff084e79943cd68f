/*
 * Formats a decimal dynamic leverage tier leverage as text.
 */
namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolDynamicLeverageTierLeverageFormattingService
    {
        string Format(decimal leverage);
    }
}
