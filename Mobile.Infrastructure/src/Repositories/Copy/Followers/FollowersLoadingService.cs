/*
 * Connects CId to the follower domain. The constructor registers callbacks for three server
 * follower events. Each event's follower is translated alone and raised again as FollowerCreated
 * or FollowerUpdated, while deletions forward only the id. LoadFollowers waits for the
 * communicator, requests the full list and translates it in one batch; FollowerRepository uses it
 * on each readiness change. Readiness is taken from the communicator and the translator, which are
 * passed to the base. Dispose releases the three callback handles before disposing the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
    /// <summary>
    /// Loads the user's followers from CId and turns the server's follower events into created,
    /// updated and deleted notifications. Ready while CId and the follower translator are ready.
    /// </summary>
    [Export(InstanceKind.Singleton, "Copy", typeof(IFollowersLoadingService))]
    public class FollowersLoadingService : ReadyStatusWrapper, IFollowersLoadingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FollowersLoadingService));
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IDisposable _createdSubscription;
        private readonly IDisposable _deletedSubscription;
        private readonly IFollowerMultiTranslator _followerMultiTranslator;
        private readonly IDisposable _updatedSubscription;

        public FollowersLoadingService(ICIdCommunicator cIdCommunicator, IFollowerMultiTranslator followerMultiTranslator)
            : base(cIdCommunicator, followerMultiTranslator)
        {
            _cIdCommunicator = cIdCommunicator;
            _followerMultiTranslator = followerMultiTranslator;
            // Each registration returns a handle that is held until Dispose. Events can therefore
            // arrive from construction on, whether or not anyone has subscribed yet.
            _createdSubscription = cIdCommunicator.RegisterCallback<ProtoJMCreateFollowerEvent>(OnFollowerCreated);
            _updatedSubscription = cIdCommunicator.RegisterCallback<ProtoJMFollowerEvent>(OnFollowerUpdated);
            _deletedSubscription = cIdCommunicator.RegisterCallback<ProtoJMDeleteFollowerEvent>(OnFollowerDeleted);
        }

        public event Action<IFollower> FollowerCreated;
        public event Action<long> FollowerDeleted;
        public event Action<IFollower> FollowerUpdated;

        /// <summary>
        /// Null when the request fails or a follower's strategy provider cannot be loaded.
        /// </summary>
        public async Task<IEnumerable<IFollower>> LoadFollowers(IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken);
            var result = await _cIdCommunicator.SendRequestAsTask<ProtoJMFollowerListRes>(new ProtoJMFollowerListReq(), cancellationToken);
            // The null-conditional check covers both a missing result and Succeed false, and both
            // give null.
            if (result?.Succeed != true)
                return null;

            // The translator takes a standard CancellationToken, so the public token's
            // SystemThreadingToken is passed on.
            return await _followerMultiTranslator.ToDomainAsync(result.Response.Follower, cancellationToken.SystemThreadingToken);
        }

        public override void Dispose()
        {
            _createdSubscription.Dispose();
            _updatedSubscription.Dispose();
            _deletedSubscription.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// TranslateAsync catches translation failures and returns null, so a follower that cannot
        /// be translated raises no event.
        /// </summary>
        private async void OnFollowerCreated(ProtoJMCreateFollowerEvent createdEvent, string cmdId)
        {
            var follower = await TranslateAsync(createdEvent.Follower);
            if (follower != null)
                FollowerCreated.Raise(follower);
        }

        /// <summary>
        /// Update events arrive as ProtoJMFollowerEvent but are translated the same way as
        /// creations; only the raised event differs.
        /// </summary>
        private async void OnFollowerUpdated(ProtoJMFollowerEvent updatedEvent, string cmdId)
        {
            var follower = await TranslateAsync(updatedEvent.Follower);
            if (follower != null)
                FollowerUpdated.Raise(follower);
        }

        private void OnFollowerDeleted(ProtoJMDeleteFollowerEvent deletedEvent, string cmdId)
        {
            // No translation is needed here. The StrategyFollowerId is what
            // FollowerRepository.Remove matches against IFollower.Id.
            FollowerDeleted.Raise(deletedEvent.StrategyFollowerId);
        }

        private async Task<IFollower> TranslateAsync(ProtoJMFollower protoFollower)
        {
            // An event without a follower is dropped quietly.
            if (protoFollower == null)
                return null;

            try
            {
                // The single follower is wrapped in a one-element array to reuse the batch
                // translator. CancellationToken.None is used because an event has no caller that
                // could cancel it.
                var followers = await _followerMultiTranslator.ToDomainAsync(new[] { protoFollower }, System.Threading.CancellationToken.None);
                // A null or empty translation result gives null, so no event is raised.
                return followers?.FirstOrDefault();
            }
            catch (Exception ex)
            {
                // Only the id and the exception message are logged; the event is then dropped.
                _logger.Warn($"Translating follower {protoFollower.StrategyFollowerId} failed: {ex.Message}");
                return null;
            }
        }
    }
}
