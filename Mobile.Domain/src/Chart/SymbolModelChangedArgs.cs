/*
 * Carries the symbol a chart had before a change and the one it has after.
 */
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Chart;

public class SymbolModelChangedArgs
{
	public ISymbol OldSymbolModel { get; }

	public ISymbol NewSymbolModel { get; }

	public SymbolModelChangedArgs(ISymbol oldSymbolModel, ISymbol newSymbolModel)
	{
		OldSymbolModel = oldSymbolModel;
		NewSymbolModel = newSymbolModel;
	}
}
