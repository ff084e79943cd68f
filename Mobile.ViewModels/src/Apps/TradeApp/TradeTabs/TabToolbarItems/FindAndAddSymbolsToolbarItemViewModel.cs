/*
 * Toolbar item that navigates to the find-and-add symbol tree. The navigation base receives the
 * FindAndAddSymbols kind and this screen's title.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using INavigationCommand = Mobile.ViewModels.Commands.Navigation.INavigationCommand<Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel>;


namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.Transient, typeof(IFindAndAddSymbolsToolbarItemViewModel))]
    public class FindAndAddSymbolsToolbarItemViewModel : NavigationToolbarItemBase<FindAndAddSymbolTreeViewModel>,
        IFindAndAddSymbolsToolbarItemViewModel
    {
        /// <summary>
        /// The kind, navigation service and command factory all go to the base, which is typed on
        /// FindAndAddSymbolTreeViewModel as the navigation target.
        /// </summary>
        public FindAndAddSymbolsToolbarItemViewModel(INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory) : base(TabToolbarItemKind.FindAndAddSymbols,
            navigationService, navigationCommandFactory)
        {
        }

        /// <summary>
        /// The title comes from localized strings, so it follows the current language.
        /// </summary>
        public override string Title => MobileStrings.FindSymbols;
    }
}
