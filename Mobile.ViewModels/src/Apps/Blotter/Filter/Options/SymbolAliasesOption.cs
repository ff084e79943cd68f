/*
 * TypeFilterOption over exactly one item type that also exposes that type as ItemType.
 * BlotterSymbolAliasesOptionViewModel reads ItemType to choose which alias page to open.
 */
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public class SymbolAliasesOption : TypeFilterOption
    {
        public SymbolAliasesOption(IMutableFilter filter, string title, BlotterItemType itemType)
            : base(filter, title, itemType)
        {
            ItemType = itemType;
        }

        public BlotterItemType ItemType { get; }
    }
}
