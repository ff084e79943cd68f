/*
 * Builds picker rows either from a loaded symbol or, from a name alone, for a symbol that is
 * unavailable; both are annotated never to return null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
	public interface ISymbolSelectorItemViewModelFactory
	{
		[NotNull]
		ISymbolSelectorItemViewModel Create([NotNull] ISymbol symbolModel);

		[NotNull]
		ISymbolSelectorItemViewModel CreateUnavailable([NotNull] string symbolName);
	}
}
