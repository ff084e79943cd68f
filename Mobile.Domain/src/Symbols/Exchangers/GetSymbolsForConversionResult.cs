/*
 * Result of looking up the symbols that convert one asset into another, with a shared Failed
 * instance that holds no symbols.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Exchangers
{
    public sealed class GetSymbolsForConversionResult : PromiseResult
    {
        public static readonly GetSymbolsForConversionResult Failed = new GetSymbolsForConversionResult(false, System.Array.Empty<ISymbol>());

        public GetSymbolsForConversionResult(bool succeed, params ISymbol[] symbols) : base(succeed)
        {
            // The params array is stored as passed, while the enumerable overload copies its input
            // into a new array.
            Symbols = symbols;
        }

        public GetSymbolsForConversionResult(bool succeed, IEnumerable<ISymbol> symbols) : base(succeed)
        {
            Symbols = symbols.ToArray();
        }

        public IEnumerable<ISymbol> Symbols { get; }
    }
}
