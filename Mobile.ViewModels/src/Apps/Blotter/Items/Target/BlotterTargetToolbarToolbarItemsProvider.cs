/*
 * Supplies the target details screen's toolbar as a fixed collection holding only the symbol
 * aliases item.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public class BlotterTargetToolbarToolbarItemsProvider : IBlotterTargetToolbarItemsProvider
    {
        private readonly IBlotterTargetSymbolAliasesToolbarItemViewModel _symbolAliasesToolbarItem;

        public BlotterTargetToolbarToolbarItemsProvider(IBlotterTargetSymbolAliasesToolbarItemViewModel symbolAliasesToolbarItem)
        {
            _symbolAliasesToolbarItem = symbolAliasesToolbarItem;
            // The array is built once here, so the collection always holds exactly this one item.
            TabToolbarItemViewModelCollection = new IToolbarItemViewModel[] { symbolAliasesToolbarItem };
        }

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        public void Dispose()
        {
            // The provider disposes the item it was given, so it holds that item's lifetime.
            _symbolAliasesToolbarItem.Dispose();
        }
    }
}
