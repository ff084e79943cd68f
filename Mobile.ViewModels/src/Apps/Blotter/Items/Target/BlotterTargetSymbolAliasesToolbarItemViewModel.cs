/*
 * Toolbar item that navigates to the symbol aliases filter page, the page type given as the base's
 * type argument. Navigation and the command come from the base.
 */
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// Opens the Trading Central symbol aliases filter page.
    /// </summary>
    public class BlotterTargetSymbolAliasesToolbarItemViewModel : NavigationToolbarItemBase<TradingCentralSymbolAliasesViewModel>, IBlotterTargetSymbolAliasesToolbarItemViewModel
    {
        /// <summary>
        /// The base is given the Settings kind, along with the services it needs to build the
        /// navigation command.
        /// </summary>
        public BlotterTargetSymbolAliasesToolbarItemViewModel(INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
            : base(TabToolbarItemKind.Settings, navigationService, navigationCommandFactory)
        {
        }
    }
}
