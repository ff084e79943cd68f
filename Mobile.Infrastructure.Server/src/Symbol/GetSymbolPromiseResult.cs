/*
 * Result of loading one symbol. The private constructor leaves only the two factories, so a
 * success has a null Error and a failure has a null SymbolModel with the given error, which may
 * itself be null.
 */
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
	/// <summary>
	/// The outcome of loading one symbol by one key.
	/// </summary>
	public class GetSymbolPromiseResult : PromiseResult
	{
		private GetSymbolPromiseResult(bool succeed, ISymbol symbolModel, GetSymbolError? error) : base(succeed)
		{
			SymbolModel = symbolModel;
			Error = error;
		}

		public ISymbol SymbolModel { get; }

		public GetSymbolError? Error { get; }

		public static GetSymbolPromiseResult CreateSuccess(ISymbol symbolModel)
		{
			return new GetSymbolPromiseResult(true, symbolModel, null);
		}

		public static GetSymbolPromiseResult CreateFailed(GetSymbolError? error)
		{
			return new GetSymbolPromiseResult(false, null, error);
		}
	}
}
