/*
 * Menu entry for creating a demo account. It is shown only when the demo account page service is
 * ready, demo creation is allowed, and the build is not cross-broker. Visibility and the optional
 * external-browser badge are calculated fields. The service's IsReadyChanged event refreshes
 * visibility and raises the base visibility notification. Tapping asks the service to show the
 * demo account page, and Dispose unsubscribes from the service before the base cleanup.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Menu.Items.NewAccount;

using Domain.Application.Ready;

[Export(typeof(INewDemoAccountMenuItemViewModel), InstanceKind.SingleInstance)]
public sealed class NewDemoAccountMenuItemViewModel : MenuItemViewModelBase, INewDemoAccountMenuItemViewModel
{
    private readonly IBuildConfiguration _buildConfiguration;

    private readonly ICalculatedField<bool> _isVisible;
    private readonly ICalculatedField<MenuAdditionalIconType?> _menuAdditionalIconType;
    private readonly IOpenDemoAccountPageService _openDemoAccountPageService;

    public NewDemoAccountMenuItemViewModel(ICurrentCultureService currentCultureService,
        IOpenDemoAccountPageService openDemoAccountPageService, IMobileRelayCommandFactory mobileRelayCommandFactory,
        IBuildConfiguration buildConfiguration)
        : base(currentCultureService)
    {
        _openDemoAccountPageService = openDemoAccountPageService;
        _buildConfiguration = buildConfiguration;

        _isVisible = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsVisible), CalculateIsVisible);

        Command = mobileRelayCommandFactory.Create(Execute);
        // Yields the external-browser icon when the create-account tab opens a web page, and
        // otherwise default, which is null, so no extra icon is shown.
        _menuAdditionalIconType = CalculatedFields.CreateCalculatedField<MenuAdditionalIconType?>(this, nameof(MenuAdditionalIconType),
            () => _openDemoAccountPageService.CreateAccountTabOpensWebPage ? ( MenuAdditionalIconType?)Services.Navigation.MenuAdditionalIconType.OpenInExternalBrowser : default);
        _openDemoAccountPageService.IsReadyChanged += OnOpenDemoAccountPageServiceReadyChanged;
    }

    public override bool IsVisible => _isVisible.Value;

    public override string Title => MobileStrings.ManageAccountsView_NewDemoAccount;

    public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.NewDemoAccount;
    public override MenuAdditionalIconType? MenuAdditionalIconType => _menuAdditionalIconType.Value;

    private void OnOpenDemoAccountPageServiceReadyChanged()
    {
        // The field is refreshed before the notification so listeners reading IsVisible get the
        // recomputed value.
        _isVisible.Refresh();
        RaiseIsVisibleChanged();
    }

    /// <summary>
    /// Example: ready and allowed with CrossBrokerType.None gives true. Any cross-broker type, or a
    /// service that is not ready, gives false.
    /// </summary>
    private bool CalculateIsVisible() =>
        _openDemoAccountPageService.IsReady &&
        _openDemoAccountPageService.IsDemoAccountCreationAllowed &&
        _buildConfiguration.CrossBrokerType == CrossBrokerType.None;

    private void Execute() => _openDemoAccountPageService.ShowOpenDemoAccountPage();

    protected override void HandleCurrentCultureChanged() { }

    public override void Dispose()
    {
        _openDemoAccountPageService.IsReadyChanged -= OnOpenDemoAccountPageServiceReadyChanged;
        Command.Dispose();

        base.Dispose();
    }
}
