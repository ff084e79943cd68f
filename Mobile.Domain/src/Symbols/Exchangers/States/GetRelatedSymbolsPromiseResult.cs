/*
 * A promise result carrying the symbols an exchanger depends on; its private constructor leaves
 * the two factories as the only way to build it. Success copies the input into an array, so later
 * changes to the source do not show. Failure carries an empty array rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Exchangers.States
{
    /// <summary>
    /// The symbols whose quotes an exchanger uses.
    /// </summary>
    public class GetRelatedSymbolsPromiseResult : PromiseResult
    {
        private GetRelatedSymbolsPromiseResult(bool succeed, IReadOnlyCollection<ISymbol> symbols) : base(succeed)
        {
            Symbols = symbols;
        }

        public IReadOnlyCollection<ISymbol> Symbols { get; }

        public static GetRelatedSymbolsPromiseResult CreateSuccess(IEnumerable<ISymbol> symbols)
        {
            return new GetRelatedSymbolsPromiseResult(true, symbols.ToArray());
        }

        public static GetRelatedSymbolsPromiseResult CreateFailure()
        {
            return new GetRelatedSymbolsPromiseResult(false, new ISymbol[0]);
        }
    }
}
