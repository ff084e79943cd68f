/*
 * Per-dependency value source of the picker's symbol collection, with a separate collection of
 * symbol names reported as failed.
 */
using System.Collections.Generic;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
	public interface ISymbolSelectorSymbolsValueSource : IValueSourcePerDependency<IReadOnlyCollection<ISymbol>>
	{
		IReadOnlyCollection<string> FailedSymbols { get; }
	}
}
