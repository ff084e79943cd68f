/*
 * Result types for single and batch symbol lookups, built through static factories or, for
 * batches, also through a public constructor. Success results carry a null error. Failures carry
 * an error kind and, for batches, a description plus any symbols already found.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Promises
{
    public class GetSymbolModelPromiseResult : PromiseResult
    {
        private GetSymbolModelPromiseResult(bool succeed, ISymbol symbolModel, GetSymbolError? error) : base(succeed)
        {
            SymbolModel = symbolModel;
            Error = error;
        }

        public ISymbol SymbolModel { get; }

        public GetSymbolError? Error { get; }

        public static GetSymbolModelPromiseResult CreateSuccess(ISymbol symbolModel)
        {
            return new GetSymbolModelPromiseResult(true, symbolModel, null);
        }

        /// <summary>
        /// Error defaults to Other, and SymbolModel is always null on failure.
        /// </summary>
        public static GetSymbolModelPromiseResult CreateFailed(GetSymbolError error = GetSymbolError.Other)
        {
            return new GetSymbolModelPromiseResult(false, null, error);
        }
    }

    public class GetSeveralSymbolModelsPromiseResult : PromiseResult
    {
        private GetSeveralSymbolModelsPromiseResult(bool succeed, ISymbol[] symbolModels, GetSymbolError? error, string errorDescription) : base(succeed)
        {
            SymbolModels = symbolModels;
            Error = error;
            ErrorDescription = errorDescription;
        }

        /// <summary>
        /// IsPartial marks a result that holds only some of the requested symbols.
        /// </summary>
        public GetSeveralSymbolModelsPromiseResult(bool succeed, bool isPartial, IEnumerable<ISymbol> symbolModels, GetSymbolError? error, string errorDescription)
            : this(succeed, symbolModels.ToArray(), error, errorDescription)
        {
            // Only this constructor sets IsPartial; the factories leave it false, even
            // CreateFailed when it is given found symbols. This constructor copies the sequence
            // into an array.
            IsPartial = isPartial;
        }

        public ISymbol[] SymbolModels { get; }

        public bool IsPartial { get; }

        public GetSymbolError? Error { get; }

        public string ErrorDescription { get; }

        /// <summary>
        /// Stores the given array itself rather than a copy, unlike the public constructor.
        /// </summary>
        public static GetSeveralSymbolModelsPromiseResult CreateSuccess(ISymbol[] symbolModels)
        {
            return new GetSeveralSymbolModelsPromiseResult(true, symbolModels, null, null);
        }

        public static GetSeveralSymbolModelsPromiseResult CreateFailed(GetSymbolError? error, string errorDescription, ISymbol[] foundSymbolModels = null)
        {
            // Symbols found before the failure are kept. When none are given, an empty array is
            // used instead, so SymbolModels is never null on failure.
            return new GetSeveralSymbolModelsPromiseResult(false, foundSymbolModels ?? new ISymbol[0], error, errorDescription);
        }
    }
}
