/*
 * Fits the shared symbol-alias filter page to items of type AutochartistMessage. It keeps only
 * symbols that have an AutochartistAlias. Loading, editing and applying the filter, and closing
 * the page, all come from SymbolAliasesViewModelBase; the four overrides below are the only
 * differences from the TradingCentral page.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Aliases;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases
{
    /// <summary>
    /// One instance per navigation stack, registered under this concrete type, because
    /// AutochartistItemViewModel navigates to it by that type through its settings command.
    /// </summary>
    [Export(InstanceKind.PerNavigationStack, typeof(AutochartistSymbolAliasesViewModel))]
    public class AutochartistSymbolAliasesViewModel : SymbolAliasesViewModelBase
    {
        public AutochartistSymbolAliasesViewModel(INavigationService navigationService, IFilterOptionFactory filterOptionFactory,
            IMutableFilterFactory mutableFilterFactory, IMainThreadDispatcher mainThreadDispatcher,
            IBlotterItemRepository blotterItemRepository, IBlotterFilterRepository blotterFilterRepository,
            IMobileRelayCommandFactory mobileRelayCommandFactory, IFilterGroupViewModelFactory filterGroupViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory, ILazySymbolAliasesRepository symbolAliasesRepository,
            IBlotterFilterUpdatingServiceFactory blotterFilterUpdatingServiceFactory, IValidationAdapterFactory validationAdapterFactory)
            : base(navigationService, filterOptionFactory, mutableFilterFactory, mainThreadDispatcher, blotterItemRepository,
                   blotterFilterRepository, mobileRelayCommandFactory, filterGroupViewModelFactory, privateCancellationTokenFactory,
                   symbolAliasesRepository, blotterFilterUpdatingServiceFactory, validationAdapterFactory)
        {
        }

        /// <summary>
        /// The base page passes this value to every alias option it creates, so each checkbox is
        /// tied to AutochartistMessage items.
        /// </summary>
        protected override BlotterItemType ItemType => BlotterItemType.AutochartistMessage;

        /// <summary>
        /// The base page also uses this as the caption of the single checkbox group it builds.
        /// </summary>
        public override string Title => "Autochartist";

        public override string AnalyticScreenId => @"BlotterAutochartistSymbolAliases";

        /// <summary>
        /// The base page skips a symbol whose AutochartistAlias is null, so it gets no checkbox
        /// here.
        /// </summary>
        protected override string GetAlias(SymbolAlias symbolAlias) => symbolAlias.AutochartistAlias;
    }
}
