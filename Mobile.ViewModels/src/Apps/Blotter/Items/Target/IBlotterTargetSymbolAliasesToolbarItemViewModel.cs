/*
 * Interface that lets the symbol aliases toolbar item be requested by its own type.
 */
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface IBlotterTargetSymbolAliasesToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
