/*
 * Supplies the description tab of a strategy provider's details screen. It exposes the provider's
 * description as HTML, a localized title and an analytics screen id, with no toolbar items and no
 * info message. Every value is fixed once the instance exists, so later updates to the provider
 * context do not reach this tab.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description
{
    [Export(InstanceKind.Dependency, "Copy", exportAs: typeof(IStrategyProviderDescriptionTabViewModel))]
    public class StrategyProviderDescriptionTabViewModel : ViewModel, IStrategyProviderDescriptionTabViewModel
    {
        public StrategyProviderDescriptionTabViewModel(IStrategyProviderContext strategyProviderContext)
        {
            // The description is read once, when the tab is created. It is empty when the provider
            // has no Details.
            DescriptionAsHtml = strategyProviderContext.StrategyProvider.Details?.Description ?? string.Empty;
        }

        public string AnalyticScreenId { get; } = "StrategyProviderDescription";

        public string Title => MobileStrings.Description;

        /// <summary>
        /// A non-null empty collection: this tab has no toolbar items.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = System.Array.Empty<IToolbarItemViewModel>();

        public string? TabInfoMessage => null;

        public string DescriptionAsHtml { get; }
    }
}
