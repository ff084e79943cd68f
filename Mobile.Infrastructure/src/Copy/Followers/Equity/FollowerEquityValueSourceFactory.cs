/*
 * Supplies the hooks that the ServicePerEntityFactory base uses to make per-follower equity value
 * sources. CreateService builds the real FollowerEquityValueSource from the shared provider, the
 * single-operation factory and the timer factory. CreateServiceProxy wraps it in a
 * FollowerEquityPerFollowerValueSource together with the dispose action given by the base.
 * GetEntityKey and GetEntityByProxy map a follower to its long key and a proxy back to its
 * follower.
 */
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Timers;
using Core.Container.Attributes;
using Mobile.Infrastructure.Copy.Followers.Equity;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Equity
{
    /// <summary>
    /// Registered as a single shared factory, so every follower source it creates shares the same
    /// provider and factories.
    /// </summary>
    [Export(instanceKind: InstanceKind.Singleton, "Copy", typeof(IFollowerEquityValueSourceFactory))]
    public class FollowerEquityValueSourceFactory : ServicePerEntityFactory<IFollower, long, IFollowerEquityValueSource, FollowerEquityPerFollowerValueSource>,
        IFollowerEquityValueSourceFactory
    {
        private readonly IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

        public FollowerEquityValueSourceFactory(IFollowerEquityProvider followerEquityProvider,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
        {
            _followerEquityProvider = followerEquityProvider;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
        }

        protected override IFollowerEquityValueSource CreateService(IFollower entity)
        {
            return new FollowerEquityValueSource(entity, _followerEquityProvider, _singularAsyncOperationFactory, _activeStateMainThreadTimerFactory);
        }

        protected override IFollower GetEntityByProxy(FollowerEquityPerFollowerValueSource serviceProxy)
        {
            return serviceProxy.Follower;
        }

        /// <summary>
        /// The key is the follower Id, so two follower objects with the same Id produce the same
        /// key.
        /// </summary>
        protected override long GetEntityKey(IFollower entity)
        {
            return entity.Id;
        }

        /// <summary>
        /// The dispose action comes from the base and is handed to the proxy unchanged.
        /// </summary>
        protected override FollowerEquityPerFollowerValueSource CreateServiceProxy(IFollower entity, IFollowerEquityValueSource service,
            Action<FollowerEquityPerFollowerValueSource> disposeAction)
        {
            return new FollowerEquityPerFollowerValueSource(entity, service, disposeAction);
        }
    }
}
