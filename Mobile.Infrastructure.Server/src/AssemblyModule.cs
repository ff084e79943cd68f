/*
 * Registers this assembly's services with the container: two open generic types per dependency, a
 * generic file-cache factory as a single instance per closed type, and the remaining concrete
 * types as single instances under one or more interfaces each. Five of the singletons are exposed
 * as ITroubleshootingServiceStateProvider, so a consumer resolving all providers of that interface
 * gets each of them. Four of those five are also registered as themselves, so they can be injected
 * by concrete type.
 */
using Core.Container.Build;

namespace Mobile.Infrastructure.Server;

public class AssemblyModule : Core.Container.Modules.IAssemblyModule
{
  public void RegisterServices(IContainerBuilder builder)
  {
    // Open generic registration: each closed IChunkyListRequestFactory<A, B> resolves to a new
    // ChunkyListRequestFactory<A, B> for every dependency that asks for it.
    builder
      .RegisterInstancePerDependencyGeneric(typeof(Chunks.ChunkyListRequestFactory<,>))
      .As(typeof(Chunks.IChunkyListRequestFactory<,>));

    builder
      .RegisterInstancePerDependencyGeneric(typeof(Quotes.SubscriptionAggregator<>))
      .As(typeof(Quotes.ISubscriptionAggregator<>));

    builder.RegisterSingleInstance<Connections.BestProxy.Troubleshooting.ProxyListRepositoryTroubleshootingProvider, Mobile.Domain.Application.ITroubleshootingServiceStateProvider>();

    // Each closed IFileCacheServiceFactory<T> gets its own single FileCacheServiceFactory<T>
    // instance.
    builder.RegisterSingleInstanceGeneric(typeof(Repositories.Caching.FileCacheServiceFactory<>))
      .As(typeof(Repositories.Caching.IFileCacheServiceFactory<>));

    builder.RegisterSingleInstance<Connection.CId.ProfileManagement.Translation.DefaultValues.DefaultKycProfileValuesProvider,
      Connection.CId.ProfileManagement.Translation.DefaultValues.IDefaultKycProfileValuesProvider>();

    builder.RegisterSingleInstance<Symbol.SymbolStatesTroubleshootingProvider, Mobile.Domain.Application.ITroubleshootingServiceStateProvider>().AsSelf();
    builder.RegisterSingleInstance<Symbol.Troubleshooting.LightSymbolRepositoryServiceStateProvider, Mobile.Domain.Application.ITroubleshootingServiceStateProvider>().AsSelf();
    builder.RegisterSingleInstance<Repositories.Symbols.Troubleshooting.SymbolRepositoryStateProvider, Mobile.Domain.Application.ITroubleshootingServiceStateProvider>().AsSelf();

    builder
      .RegisterSingleInstance<Troubleshooting.PositionRepositoryTroubleshootingStateProvider, Troubleshooting.IPositionRepositoryTroubleshootingStateProvider, Mobile.Domain.Application.ITroubleshootingServiceStateProvider>().AsSelf();

    // One OrderRepository instance serves all three interfaces. PendingOrderRepository below also
    // registers IOrderRepositoryRealTimeEventsProvider, so that interface has two implementations.
    builder
      .RegisterSingleInstance<Repositories.Orders.OrderRepository,
        Mobile.Domain.Trading.Orders.IOrderRepository,
        Repositories.Orders.IOrderRepositoryJournalEventsProvider,
        Mobile.Domain.Trading.Orders.IOrderRepositoryRealTimeEventsProvider>();

    builder
      .RegisterSingleInstance<Repositories.Orders.PendingOrderRepository,
        Mobile.Domain.Trading.Orders.IPendingOrderRepository,
        Mobile.Domain.Trading.Orders.IOrderRepositoryRealTimeEventsProvider,
        Mobile.Domain.Repositories.IRepositoryForContextWatcher<Mobile.Domain.Trading.Orders.IOrder>>();

    // Registered only for the closed type IDomainObjectsReadyToLoadProvider<IBonusTransaction>.
    builder
      .RegisterSingleInstance<Repositories.Bonuses.BonusTransactionReadyToLoadProvider, Mobile.Domain.Application.Ready.IDomainObjectsReadyToLoadProvider<Mobile.Domain.Bonuses.IBonusTransaction>>();
  }
}
