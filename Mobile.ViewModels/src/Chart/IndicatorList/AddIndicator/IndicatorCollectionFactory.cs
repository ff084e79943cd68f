/*
 * Turns the indicator registry's metadata into view models for the add-indicator screen, either as
 * grouped lists or as a flat metadata list. CreateGroupedViewModels calls GroupIndicators to build
 * the regular groups from one snapshot of the registry. If the recently-used service reports any
 * items, it then puts a group made by CreateRecentlyUsedGroupViewModel in front of them. The
 * injected tree view model factory creates every item and group view model, and each item receives
 * the same caller-supplied symbol, close-screen, main-thread, chart period and chart JSON
 * arguments. Apart from the injected dependencies and the static group-type array, no state is
 * kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Container.Exports;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.TestInstrumentation;
using Mobile.Indicators.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    /// <summary>
    /// Builds the item and group view models for the add-indicator screen from the indicator
    /// registry.
    /// </summary>
    [Export(typeof(IIndicatorCollectionFactory))]
    public class IndicatorCollectionFactory : MemoryTrackingObject, IIndicatorCollectionFactory
    {
        /// <summary>
        /// Computed once per process; groups appear in the order of this enum.
        /// </summary>
        private static readonly IndicatorGroupType[] _indicatorGroupTypes =
            EnumExtensions.GetValues<IndicatorGroupType>();

        /// <summary>
        /// Read twice: as a flat copy in CreatePlainList and as a snapshot array in
        /// GroupIndicators. Nothing here writes to it.
        /// </summary>
        private readonly IIndicatorRegistry _indicatorRegistry;
        /// <summary>
        /// Supplies the metadata for the Recently Used group; the LastAccessTimestamp of each entry
        /// decides that group's order.
        /// </summary>
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;
        /// <summary>
        /// Creates all item and group view models; this class only decides which items go in a
        /// group, their order and the flag passed for each group.
        /// </summary>
        private readonly IIndicatorTreeViewModelFactory _viewModelFactory;

        /// <summary>
        /// Stores the three dependencies as given, with no null checks, so a null one fails only
        /// when a method first uses it.
        /// </summary>
        public IndicatorCollectionFactory(
            IIndicatorRegistry indicatorRegistry,
            IIndicatorTreeViewModelFactory viewModelFactory,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService)
        {
            _indicatorRegistry = indicatorRegistry;
            _viewModelFactory = viewModelFactory;
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
        }

        /// <summary>
        /// Returns one group per group type, even an empty one, with a Recently Used group placed
        /// first when there is any recent usage.
        /// </summary>
        public IList<IAddIndicatorGroupViewModel> CreateGroupedViewModels(
            ISymbolContext symbolContext,
            ICloseScreenService closeScreenService,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext)
        {
            // Built first so the Recently Used group can later be inserted at the front of the
            // mutable list returned here.
            var indicatorGroupViewModels =
                GroupIndicators(
                    symbolContext,
                    closeScreenService,
                    mainThreadIndicatorService,
                    chartFramePeriodContext,
                    chartJsonContext);
            // Read once, so the count check and the group built below use the same collection.
            var recentlyUsedIndicators = _recentlyUsedIndicatorsService.Items;

            // With no recent indicators, the Recently Used group is left out entirely, not shown
            // empty.
            if (recentlyUsedIndicators.Count <= 0)
            {
                // Here the result holds exactly one group per IndicatorGroupType value.
                return indicatorGroupViewModels;
            }

            var recentlyUsedGroupViewModel =
                CreateRecentlyUsedGroupViewModel(
                    symbolContext,
                    recentlyUsedIndicators,
                    closeScreenService,
                    mainThreadIndicatorService,
                    chartFramePeriodContext,
                    chartJsonContext);
            // Inserting at index 0 shifts every regular group down by one; with four group types,
            // for example, the caller gets five groups with Recently Used first.
            indicatorGroupViewModels.Insert(0, recentlyUsedGroupViewModel);

            return indicatorGroupViewModels;
        }

        /// <summary>
        /// Returns every registered metadata in registry order, with no view models and no recently
        /// used group. ToList hands the caller a new list of its own.
        /// </summary>
        public IList<IndicatorMetadata> CreatePlainList()
        {
            return _indicatorRegistry.IndicatorMetadatas.ToList();
        }

        /// <summary>
        /// Most recent first: items are sorted by LastAccessTimestamp descending. This group is
        /// built with true where the regular groups pass false.
        /// </summary>
        private IAddIndicatorGroupViewModel CreateRecentlyUsedGroupViewModel(
            ISymbolContext symbolContext,
            IRepositoryItems<IndicatorMetadata> recentlyUsedIndicators,
            ICloseScreenService closeScreenService,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext)
        {
            // OrderByDescending is a stable sort, so entries with equal timestamps keep the
            // service's order. ToArray creates all item view models immediately, with the contexts
            // passed to this call.
            var recentlyUsedIndicatorViewModels = recentlyUsedIndicators
                                                 .OrderByDescending(i => i.LastAccessTimestamp)
                                                 .Select(
                                                      i => _viewModelFactory.CreateItemViewModel(
                                                          mainThreadIndicatorService,
                                                          i,
                                                          symbolContext,
                                                          closeScreenService,
                                                          chartFramePeriodContext,
                                                          chartJsonContext))
                                                 .ToArray();

            // The title comes from the localized strings, whereas regular groups take the display
            // name of their group type.
            return _viewModelFactory.CreateGroupViewModel(
                MobileStrings.RecentlyUsed,
                true,
                recentlyUsedIndicatorViewModels);
        }

        /// <summary>
        /// Snapshotting the registry once keeps every group filtered from the same array. Within a
        /// group, items are sorted by Name.
        /// </summary>
        private List<IAddIndicatorGroupViewModel> GroupIndicators(
            ISymbolContext symbolContext,
            ICloseScreenService closeScreenService,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext)
        {
            // Converting to an array enumerates the registry only once instead of once per group
            // type.
            var allIndicatorMetadata = _indicatorRegistry.IndicatorMetadatas.ToArray();

            // Groups come out in the order of the static array. A group type with no matching
            // metadata still yields a group whose item array is empty.
            return _indicatorGroupTypes.Select(
                                           groupType =>
                                           {
                                               // Because Where tests Group for equality, each
                                               // metadata lands in at most one group, and metadata
                                               // whose Group matches no enum value appears in none.
                                               // OrderBy uses the default string comparer and keeps
                                               // equal names in snapshot order.
                                               var indicatorViewModels = allIndicatorMetadata
                                                                        .Where(md => md.Group == groupType)
                                                                        .OrderBy(md => md.Name)
                                                                        .Select(
                                                                             md => _viewModelFactory
                                                                                 .CreateItemViewModel(
                                                                                      mainThreadIndicatorService,
                                                                                      md,
                                                                                      symbolContext,
                                                                                      closeScreenService,
                                                                                      chartFramePeriodContext,
                                                                                      chartJsonContext))
                                                                        .ToArray();

                                               // Regular groups get false here, while the Recently
                                               // Used group is built with true.
                                               return _viewModelFactory.CreateGroupViewModel(
                                                   groupType.ToDisplayName(),
                                                   false,
                                                   indicatorViewModels);
                                           })
                                       .ToList();
        }
    }
}
