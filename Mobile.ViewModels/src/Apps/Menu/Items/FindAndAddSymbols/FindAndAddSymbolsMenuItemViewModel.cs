/*
 * Menu entry that opens the find-and-add symbols tree. Its command is created once in the
 * constructor and pushes the tree view model with parameters that say whether the trade app should
 * be shown after that page closes. Visibility, title and icon are constant or read on each access,
 * so a culture change leaves nothing to refresh.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Localization;
using Mobile.Domain.Services.Apps;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.TestTools;

namespace Mobile.ViewModels.Apps.Menu.Items.FindAndAddSymbols;

[Export(typeof(IFindAndAddSymbolsMenuItemViewModel), InstanceKind.SingleInstance)]
public sealed class FindAndAddSymbolsMenuItemViewModel : MenuItemViewModelBase, IFindAndAddSymbolsMenuItemViewModel
{
    private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
    private readonly ICurrentAppService _currentAppService;
    private readonly INavigationService _navigationService;

    public FindAndAddSymbolsMenuItemViewModel(INavigationService navigationService, IMobileRelayCommandFactory commandFactory, 
        ICurrentCultureService currentCultureService, IBrokerSpecificStringsProvider brokerSpecificStringsProvider, ICurrentAppService currentAppService)
        : base(currentCultureService)
    {
        ThreadAssert.IsMain();
        _navigationService = navigationService;
        _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
        _currentAppService = currentAppService;
        Command = commandFactory.Create(Execute);
    }

    public override bool IsVisible => true;

    public override string Title => _brokerSpecificStringsProvider.FindAddSymbolsMenu;

    public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.Search;

    private void Execute()
    {
        // ShowTradeAppAfterClose is true whenever the selected app is anything other than the
        // trade app. Opening from another app yields true, and opening from the trade app yields
        // false.
        _navigationService.Push<FindAndAddSymbolTreeViewModel, FindAndAddSymbolTreeViewModelParameters>(new FindAndAddSymbolTreeViewModelParameters
        {
            ShowTradeAppAfterClose = _currentAppService.SelectedApp != AppKind.TradeApp
        });
    }

    /// <summary>
    /// Left empty because the title is read from the strings provider on every access and no
    /// calculated field is held.
    /// </summary>
    protected override void HandleCurrentCultureChanged()
    {
    }

    public override void Dispose()
    {
        // Releases the command created in the constructor before the base cleanup runs.
        Command?.Dispose();
        base.Dispose();
    }
}
