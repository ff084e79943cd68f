/*
 * Menu entry that pushes the follow-us page and also exposes the current culture name for binding.
 * The name is held in a calculated field tied to the CultureName property.
 * HandleCurrentCultureChanged refreshes that field so bindings pick up the new name.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.FollowUs;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.FollowUs;

[Export(typeof(IFollowUsMenuItemViewModel), InstanceKind.SingleInstance)]
public class FollowUsMenuItemViewModel : MenuItemViewModelBase, IFollowUsMenuItemViewModel
{
    private readonly ICalculatedField<string> _cultureNameField;
    private readonly INavigationService _navigationService;

    public FollowUsMenuItemViewModel(INavigationService navigationService, IMobileRelayCommandFactory commandFactory,
        ICurrentCultureService currentCultureService)
        : base(currentCultureService)
    {
        ThreadAssert.IsMain();
        _navigationService = navigationService;

        // The field is tied to the CultureName property name and gets its value from the culture
        // service's GetCurrentCultureName.
        _cultureNameField = CalculatedFields.CreateCalculatedField<string>(
            this,
            nameof(CultureName),
            currentCultureService.GetCurrentCultureName);

        Command = commandFactory.Create(Execute);
    }

    public string CultureName => _cultureNameField.Value;

    public override bool IsVisible => true;

    /// <summary>
    /// Read from the static strings on every access, so it needs no refresh.
    /// </summary>
    public override string Title => MobileStrings.FollowUs;

    public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.FollowUs;

    private void Execute()
    {
        _navigationService.Push<FollowUsViewModel>();
    }

    protected override void HandleCurrentCultureChanged()
    {
        _cultureNameField.Refresh();
    }

    public override void Dispose()
    {
        Command?.Dispose();
        base.Dispose();
    }
}
