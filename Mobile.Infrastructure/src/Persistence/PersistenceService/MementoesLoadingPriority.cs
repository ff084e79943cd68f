/*
 * Names the mementoes that load ahead of all others and fixes their order. The loading queue puts
 * these types first, in exactly the listed order, then appends every other registered memento.
 * Each type here must also be registered in the identity map, since the queue resolves its
 * identity with the throwing lookup.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.Server.Connection.CId.Alerts;
using Mobile.Infrastructure.Server.Connection.CId.Authentication;
using Mobile.Infrastructure.Services.Time;
using Mobile.Domain.Invite;
using Mobile.Domain.Persistence;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services.Advertising;
using Mobile.ViewModels.Services.Analytic.Events;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    [Export(typeof(IMementoesLoadingPriority))]
    public class MementoesLoadingPriority : IMementoesLoadingPriority
    {
        /// <summary>
        /// Set copy of MementoesByPriority, giving constant-time lookups in IsPriorityMemento.
        /// </summary>
        private readonly HashSet<Type> _priorityMementoesHashSet;

        /// <summary>
        /// Order matters here: CIdLoginMemento is dequeued first, and
        /// InvitedTradersCountPerPellaRoMemento comes last among the priority items.
        /// </summary>
        public IEnumerable<Type> MementoesByPriority { get; } = new Type[] {
            typeof(CIdLoginMemento), typeof(LastShownAppMemento), typeof(CleanupFileCachesMemento), typeof(ProxyListMemento),
            typeof(FavoriteChartFramePeriodsPerPellaroMemento), typeof(StatusPanelMemento), typeof(WatchlistSymbolsRootMemento),
            typeof(LastSelectedWatchlistMemento), typeof(AssetsSettingsMemento), typeof(BalanceLineStateMemento),
            typeof(NewOrdersStakePersistenceServiceMemento), typeof(CIdMarginCallValuesMemento), typeof(ReferralParametersMemento),
            typeof(MiriNexIBParametersMemento), typeof(IntroductionBrokerRequestMemento), typeof(UtmParametersMemento),
            typeof(InvitedTradersCountPerPellaRoMemento)
        };

        public MementoesLoadingPriority()
        {
            // The property initializer has already run when this body executes, so the set is
            // built from the full array.
            _priorityMementoesHashSet = new(MementoesByPriority);
        }

        /// <summary>
        /// The queue uses this to skip priority types when it appends the remaining mementoes, so
        /// none of them is queued twice.
        /// </summary>
        public bool IsPriorityMemento(Type type)
        {
            return _priorityMementoesHashSet.Contains(type);
        }
    }
}
