/*
 * Collects the memento maps for drawing, watchlist, tutorial, user, invite and positions-tab state
 * into one module by handing a factory for each map to the MapModule base through Register. All
 * registration happens in the constructor, so a module instance carries every factory from the
 * moment it is created.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.FibonacciArc.Levels;
using Mobile.Domain.Drawings.FibonacciExpansion.Levels;
using Mobile.Domain.Drawings.FibonacciFan.Levels;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.FibonacciTimezones.Levels;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Pitchfork.Levels;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Invite;
using Mobile.Domain.Persistence;
using Mobile.Domain.Watchlist;

namespace Mobile.Domain
{
    /// <summary>
    /// Registers the memento maps used to persist drawings, watchlists, tutorials and invite data.
    /// </summary>
    public class MobileDomainMapModule : MapModule
    {
        public MobileDomainMapModule()
        {
            // Each map is registered through a factory lambda, so it is constructed only when
            // invoked rather than here.
            Register(() => new TextDrawingDefaultsMementoMap());
            Register(() => new DrawingLevelMementoMap());
            Register(() => new FibonacciLevelCollectionMementoMap());
            Register(() => new WatchlistSymbolsRootMementoMap());
            Register(() => new LastSelectedWatchlistMementoMap());
            // User is not imported by a using directive, so this map is named by a partial
            // namespace path resolved from the enclosing Mobile.Domain namespace outward.
            Register(() => new User.LastLoggedInCidAccountMementoMap());
            Register(() => new WatchlistSymbolMementoMap());
            Register(() => new ChartTutorialMementoMap());
            Register(() => new ChartDrawingsSetUpSwitcherMementoMap());
            // Andrews, Schiff and modified Schiff pitchforks each have their own level-collection
            // map.
            Register(() => new PitchforkAndrewsLevelCollectionMementoMap());
            Register(() => new PitchforkSchiffLevelCollectionMementoMap());
            Register(() => new PitchforkModifiedSchiffLevelCollectionMementoMap());
            // Each Fibonacci drawing kind gets its own level-collection map from its own Levels
            // namespace, alongside the shared FibonacciLevelCollectionMementoMap registered above.
            Register(() => new FibonacciArcLevelCollectionMementoMap());
            Register(() => new FibonacciExpansionLevelCollectionMementoMap());
            Register(() => new FibonacciTimezonesLevelCollectionMementoMap());
            Register(() => new DrawingParametersCollectionMementoMap());
            Register(() => new DrawingParametersMementoMap());
            Register(() => new FibonacciFanLevelCollectionMementoMap());
            Register(() => new InvitedTradersCountMementoMap());
            // The using for Persistence does not bring in its nested Initialization namespace, so
            // these two maps keep that prefix.
            Register(() => new Persistence.Initialization.LastLoggedInUserInformationMementoMap());
            Register(() => new Persistence.Initialization.LastLoggedInUserInformationPerPellaroMementoMap());
            // None of the positions namespaces is imported, so this map is reached through the
            // Trading prefix.
            Register(() => new Trading.Positions.Aggregation.PositionsTabViewModelMementoMap());
        }
    }
}
