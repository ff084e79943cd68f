/*
 * Repository items filter over light symbols, driven by a non-null text that callers set.
 */
using JetBrains.Annotations;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public interface ILightSymbolsFilter : IRepositoryItemsFilter<ILightSymbol>
    {
        [NotNull] string Text { get; set; }
    }
}
