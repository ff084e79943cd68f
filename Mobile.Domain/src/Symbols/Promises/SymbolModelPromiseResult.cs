/*
 * Carries a symbol model along with the base result's success flag. The constructor is private, so
 * CreateSuccess, which stores the given model, and CreateFailed, which pairs false with a null
 * model, are the only ways to make one.
 */
using System;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Promises
{
    /// <summary>The outcome of turning a server symbol into a symbol model.</summary>
    public class SymbolModelPromiseResult : PromiseResult
    {
        private SymbolModelPromiseResult(bool succeed, ISymbol symbolModel) : base(succeed)
        {
            SymbolModel = symbolModel;
        }

        public ISymbol SymbolModel { get; }

        public static SymbolModelPromiseResult CreateSuccess(ISymbol symbolModel)
        {
            return new SymbolModelPromiseResult(true, symbolModel);
        }

        public static SymbolModelPromiseResult CreateFailed()
        {
            return new SymbolModelPromiseResult(false, null);
        }
    }
}
