/*
 * The filter toolbar item for the strategy providers list supplies only its title. Its kind,
 * navigation and command come from NavigationToolbarItemBase, which is set up with the Filter kind
 * and parameterised with StrategyProvidersFilterViewModel.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    [Export(InstanceKind.Instance, ContainerInstance.Copy, typeof(IStrategyProvidersFilterToolbarItemViewModel))]
    public class StrategyProvidersFilterToolbarItemViewModel : NavigationToolbarItemBase<StrategyProvidersFilterViewModel>,
        IStrategyProvidersFilterToolbarItemViewModel
    {
        public StrategyProvidersFilterToolbarItemViewModel(
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory)
            : base(TabToolbarItemKind.Filter, navigationService,
                navigationCommandFactory)
        {
        }

        /// <summary>
        /// The title is read from the localized strings on every get rather than stored in a field.
        /// </summary>
        public override string Title => MobileStrings.StrategyProvidersFilterViewModel_FilterStrategies;
    }
}
