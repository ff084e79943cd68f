/*
 * Formats a nullable pip value as text with a title, without one, or for targets, in each case
 * using the symbol's digits info.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IPipsFormatService
    {
        string FormatPipsWithTitle(DigitsInfo digitsInfo, decimal? pips);
        string FormatPipsWithoutTitle(DigitsInfo digitsInfo, decimal? pips);
        string FormatForTargets(DigitsInfo digitsInfo, decimal? pips);
    }
}
