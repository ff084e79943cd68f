/*
 * Presents the user share link service's readiness as its own. IsReady, the three events and
 * IsReadyChangedEvent all pass straight through to that service. Handlers added here are therefore
 * stored on that service, not on this class.
 */
using System;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    /// <summary>
    /// The link to share is the user's platform link; ready when the user's share links are.
    /// </summary>
    public class SimpleShareLinkGenerationService : ISimpleShareLinkGenerationService
    {
        private readonly IUserShareLinkService _userShareLinkService;

        public SimpleShareLinkGenerationService(IUserShareLinkService userShareLinkService)
        {
            _userShareLinkService = userShareLinkService;
        }

        public bool IsReady => _userShareLinkService.IsReady;

        /// <summary>
        /// The custom add and remove keep no delegates locally, so this class holds no subscribers
        /// of its own to release.
        /// </summary>
        public event Action Ready
        {
            add => _userShareLinkService.Ready += value;
            remove => _userShareLinkService.Ready -= value;
        }

        public event Action NotReady
        {
            add => _userShareLinkService.NotReady += value;
            remove => _userShareLinkService.NotReady -= value;
        }

        public event Action IsReadyChanged
        {
            add => _userShareLinkService.IsReadyChanged += value;
            remove => _userShareLinkService.IsReadyChanged -= value;
        }

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _userShareLinkService.IsReadyChangedEvent;

        /// <summary>Empty when no link is known.</summary>
        public string GetLink()
        {
            // A null platform URL becomes an empty string, so callers never receive null.
            return _userShareLinkService.GetPlatformUrl() ?? string.Empty;
        }
    }
}
