/*
 * Supplies the localized layout titles that the view-mode switcher shows. It is registered as a
 * singleton with no ContainerInstance, unlike the Copy-scoped services.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels
{
    [Export(InstanceKind.Singleton, typeof(IStrategyProviderModeTitlesProvider))]
    public class StrategyProviderModeTitlesProvider: IStrategyProviderModeTitlesProvider
    {
        public string ListLayoutTitle => MobileStrings.Layout_Colon_List;

        public string CardsLayoutTitle => MobileStrings.Layout_Colon_Cards;
    }
}
