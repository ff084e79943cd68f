/*
 * Builds menu item view models: navigation items whose command pushes a given view model, items
 * wrapped around a command the caller supplies, and separators. Both kinds of clickable item
 * become CommonMenuItemViewModel instances that share the factory's culture service. The title is
 * passed as a delegate, so the item fetches it itself instead of receiving a fixed string at
 * creation.
 */
using System;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.Factory;

[Export(typeof(IMenuItemViewModelFactory), InstanceKind.Instantiated)]
public class MenuItemViewModelFactory : IMenuItemViewModelFactory
{
    private readonly ICurrentCultureService _currentCultureService;
    private readonly INavigationService _navigationService;

    public MenuItemViewModelFactory(INavigationService navigationService, ICurrentCultureService currentCultureService)
    {
        // The factory must be constructed on the main thread.
        ThreadAssert.IsMain();

        _navigationService = navigationService;
        _currentCultureService = currentCultureService;
    }

    public IMenuItemViewModelBase CreateNavigationItem<TViewModel>(Func<string> getTitle, MenuIconType? menuIconType, bool isVisible = true) where TViewModel : INavigatableViewModel
    {
        // Each call creates a new command, and the push happens only when that command runs, not
        // here.
        var command = new MobileRelayCommand(() => { _navigationService.Push<TViewModel>(); });
        return new CommonMenuItemViewModel(getTitle, menuIconType, isVisible, command, _currentCultureService);
    }

    public IMenuItemViewModelBase CreateItem(Func<string> getTitle, IMobileCommand command, MenuIconType? menuIconType = null, bool isVisible = true)
    {
        return new CommonMenuItemViewModel(getTitle, menuIconType, isVisible, command, _currentCultureService);
    }
    public IMenuItemViewModelBase CreateSeparator()
    {
        return new MenuSeparatorViewModel();
    }
}
