/*
 * Creates a find-symbol row from a non-null symbol and its non-null parent tree view model.
 */
using JetBrains.Annotations;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
	public interface IFindSymbolItemViewModelFactory
	{
		[NotNull] IFindSymbolItemViewModel Create([NotNull] ILightSymbol symbol, [NotNull] IFindSymbolTreeViewModel parentViewModel);
	}
}
