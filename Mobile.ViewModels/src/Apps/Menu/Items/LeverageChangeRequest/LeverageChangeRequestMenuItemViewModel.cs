/*
 * Menu entry shown only while the leverage change request is available. Tapping it closes the main
 * menu and calls the leverage service's OpenChatAndSendChangeLeverageMessageAsync. Visibility is a
 * calculated field read from the availability value source. When that source is invalidated the
 * field is refreshed, and the field's Changed event is forwarded to the base visibility
 * notification. The title is also a calculated field, refreshed on culture change so the string is
 * read again. Dispose must undo both subscriptions made in the constructor.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Leverage;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest;

[Export(typeof(ILeverageChangeRequestMenuItemViewModel), InstanceKind.SingleInstance)]
public class LeverageChangeRequestMenuItemViewModel : MenuItemViewModelBase, ILeverageChangeRequestMenuItemViewModel
{
    private readonly ICalculatedField<bool> _isVisibleField;
    private readonly ILeverageChangeRequestAvailabilityValueSource _leverageChangeRequestAvailabilityValueSource;
    private readonly ILeverageChangeRequestService _leverageChangeRequestService;
    private readonly IMainMenuVisibilityService _menuVisibilityService;
    private readonly ICalculatedField<string> _title;

    public LeverageChangeRequestMenuItemViewModel(INavigationCommandFactory navigationCommandFactory,
        ILeverageChangeRequestAvailabilityValueSource leverageChangeRequestAvailabilityValueSource,
        ILeverageChangeRequestService leverageChangeRequestService, IMainMenuVisibilityService menuVisibilityService,
        ICurrentCultureService currentCultureService)
        : base(currentCultureService)
    {
        ThreadAssert.IsMain();

        _leverageChangeRequestAvailabilityValueSource = leverageChangeRequestAvailabilityValueSource;
        _leverageChangeRequestService = leverageChangeRequestService;
        _menuVisibilityService = menuVisibilityService;

        Command = navigationCommandFactory.Create(Execute);
        _isVisibleField = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsVisible), CalculateVisibility);
        // The lambda reads MobileStrings each time the field is evaluated, so a refresh picks up
        // the string for the new culture.
        _title = CalculatedFields.CreateCalculatedField<string>(this, nameof(Title),
            () => MobileStrings.LeverageChangeRequest);

        // Visibility notifications come from the field's own Changed event, so the invalidation
        // handler only has to refresh the field.
        _isVisibleField.Changed += RaiseIsVisibleFieldChanged;
        _leverageChangeRequestAvailabilityValueSource.Invalidated += OnLeverageChangeRequestAvailabilityValueSourceInvalidated;
    }

    public override bool IsVisible => _isVisibleField.Value;

    public override string Title => _title.Value;

    public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.ChangeLeverage;

    private void OnLeverageChangeRequestAvailabilityValueSourceInvalidated()
    {
        _isVisibleField.Refresh();
    }

    private void RaiseIsVisibleFieldChanged()
    {
        RaiseIsVisibleChanged();
    }

    protected override void HandleCurrentCultureChanged()
    {
        _title.Refresh();
    }

    private bool CalculateVisibility() => _leverageChangeRequestAvailabilityValueSource.Value;

    private async void Execute()
    {
        // The menu is closed first, before the awaited call. That call gets
        // PublicCancellationToken.None, so nothing here can cancel it.
        _menuVisibilityService.IsOpened = false;
        await _leverageChangeRequestService.OpenChatAndSendChangeLeverageMessageAsync(PublicCancellationToken.None);
    }

    public override void Dispose()
    {
        // Both event subscriptions are removed so the sources stop calling into a disposed item.
        _isVisibleField.Changed -= RaiseIsVisibleFieldChanged;
        _leverageChangeRequestAvailabilityValueSource.Invalidated -= OnLeverageChangeRequestAvailabilityValueSourceInvalidated;
        Command?.Dispose();

        base.Dispose();
    }
}
