/*
 * Supplies per-follower all-time ROI value sources by plugging these overrides into the
 * ServicePerEntityFactory base. CreateService builds the underlying value source for a follower.
 * CreateServiceProxy wraps that source in a disposable per-follower handle that carries the base's
 * dispose callback. GetEntityByProxy recovers the follower from such a handle.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Roi
{
    [Export(InstanceKind = InstanceKind.Scope, ScopeTag = "Copy", ExportedType = typeof(IFollowerAllTimeRoiValueSourceFactory))]
    public class FollowerAllTimeRoiValueSourceFactory : ServicePerEntityFactory<IFollower, long, IFollowerAllTimeRoiValueSource, FollowerAllTimeRoiPerFollowerValueSource>,
        IFollowerAllTimeRoiValueSourceFactory
    {
        private readonly IFollowerRoiService _followerRoiService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public FollowerAllTimeRoiValueSourceFactory(IFollowerRoiService followerRoiService, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _followerRoiService = followerRoiService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        protected override IFollowerAllTimeRoiValueSource CreateService(IFollower entity)
        {
            // Each underlying source receives the shared ROI service and token factory, and
            // creates its own cancellation token from that factory.
            return new FollowerAllTimeRoiValueSource(entity, _followerRoiService, _privateCancellationTokenFactory);
        }

        protected override IFollower GetEntityByProxy(FollowerAllTimeRoiPerFollowerValueSource serviceProxy)
        {
            return serviceProxy.Follower;
        }

        protected override long GetEntityKey(IFollower entity)
        {
            // Followers are keyed by Id, so two follower objects with the same Id produce the same
            // key.
            return entity.Id;
        }

        protected override FollowerAllTimeRoiPerFollowerValueSource CreateServiceProxy(
            IFollower entity, IFollowerAllTimeRoiValueSource service,
            Action<FollowerAllTimeRoiPerFollowerValueSource> disposeAction)
        {
            return new FollowerAllTimeRoiPerFollowerValueSource(service, disposeAction, entity);
        }
    }
}
