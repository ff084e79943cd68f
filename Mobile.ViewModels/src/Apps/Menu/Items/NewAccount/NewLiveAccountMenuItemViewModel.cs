/*
 * Menu entry for creating a live account. It is visible only in non-cross-broker builds when the
 * live account page service is ready and allows live creation. Visibility and the external-browser
 * badge are calculated fields. The service's IsReadyChanged event refreshes visibility and raises
 * the base notification, and the command asks the service to show the live account page. Dispose
 * detaches from the service and disposes the command before the base cleanup.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Menu.Items.NewAccount;

using Domain.Application.Ready;

[Export(typeof(INewLiveAccountMenuItemViewModel), InstanceKind.SingleInstance)]
public sealed class NewLiveAccountMenuItemViewModel : MenuItemViewModelBase, INewLiveAccountMenuItemViewModel
{
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICalculatedField<bool> _isVisible;
    private readonly ICalculatedField<MenuAdditionalIconType?> _menuAdditionalIconType;
    private readonly IOpenLiveAccountPageService _openLiveAccountPageService;

    public NewLiveAccountMenuItemViewModel(ICurrentCultureService currentCultureService, 
        IOpenLiveAccountPageService openLiveAccountPageService, IMobileRelayCommandFactory mobileRelayCommandFactory,
        IBuildConfiguration buildConfiguration)
        : base(currentCultureService)
    {
        _openLiveAccountPageService = openLiveAccountPageService;
        _buildConfiguration = buildConfiguration;

        _isVisible = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsVisible), CalculateIsVisible);

        Command = mobileRelayCommandFactory.Create(Execute);

        // Null when the tab does not open a web page, so only web-page flows carry the
        // external-browser icon.
        _menuAdditionalIconType = CalculatedFields.CreateCalculatedField<MenuAdditionalIconType?>(this, nameof(MenuAdditionalIconType),
            () => _openLiveAccountPageService.CreateAccountTabOpensWebPage ? (MenuAdditionalIconType?)Services.Navigation.MenuAdditionalIconType.OpenInExternalBrowser : default);

        _openLiveAccountPageService.IsReadyChanged += OnOpenLiveAccountPageServiceReadyChanged;
    }

    public override bool IsVisible => _isVisible.Value;

    public override string Title => MobileStrings.ManageAccountsView_NewLiveAccount;

    public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.NewLiveAccount;
    public override MenuAdditionalIconType? MenuAdditionalIconType => _menuAdditionalIconType.Value;

    private void OnOpenLiveAccountPageServiceReadyChanged()
    {
        // The order matters: the field is refreshed first so a listener reacting to the
        // notification reads the new value.
        _isVisible.Refresh();
        RaiseIsVisibleChanged();
    }

    private bool CalculateIsVisible()
    {
        // Checked first, so in a cross-broker build the page service is never queried.
        if (_buildConfiguration.CrossBrokerType != CrossBrokerType.None)
            return false;

        // Example: a ready service that does not allow creation gives false, and both flags true
        // gives true.
        return _openLiveAccountPageService.IsReady && _openLiveAccountPageService.IsLiveAccountCreationAllowed;
    }

    private void Execute() => _openLiveAccountPageService.ShowOpenLiveAccountPage();

    protected override void HandleCurrentCultureChanged() { }

    public override void Dispose()
    {
        _openLiveAccountPageService.IsReadyChanged -= OnOpenLiveAccountPageServiceReadyChanged;
        Command.Dispose();
        
        base.Dispose();
    }
}
