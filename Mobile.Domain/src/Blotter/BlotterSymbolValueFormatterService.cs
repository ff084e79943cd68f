/*
 * Turns an optional decimal into display text for a symbol. Null stays null; otherwise the digit
 * settings of the symbol, read from the repository, decide the formatting.
 */
using System.Globalization;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Blotter
{
    /// <summary>
    /// Formats with the digits of the symbol, loaded by name; an unknown symbol leaves the value unformatted.
    /// </summary>
    public class BlotterSymbolValueFormatterService : IBlotterSymbolValueFormatterService
    {
        private readonly ISymbolRepository _symbolRepository;

        public BlotterSymbolValueFormatterService(ISymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public async Task<string> Format(string symbolName, decimal? value, IPublicCancellationToken cancellationToken)
        {
            if (value == null)
                return null;

            // Waits for the repository to report ready before looking up the symbol by name.
            await _symbolRepository.ReadyAsync(cancellationToken);
            var result = await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);
            var digitsInfo = result.SymbolModel?.DigitsInfo;
            // The fallback uses the invariant culture, so 1.23450m becomes "1.23450" with a dot,
            // whatever the device locale.
            return digitsInfo != null ? digitsInfo.FormatPrice(value.Value) : value.Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
