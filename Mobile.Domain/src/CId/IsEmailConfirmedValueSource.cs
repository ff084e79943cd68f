/*
 * Keeps a cached boolean in step with the logged-in user service. Every login, sign-out and
 * profile update invalidates the cached value, and the next read recomputes it from the current
 * user. The constructor subscribes to those three events and Dispose removes the same handlers, so
 * Dispose must be called or the service's events keep this object reachable.
 */
using System;
using Mobile.Domain.Connection;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.CId
{
    /// <summary>
    /// Whether the logged-in CId user confirmed the email; false while nobody is logged in.
    /// </summary>
    public sealed class IsEmailConfirmedValueSource : ValueSource<bool>, IIsEmailConfirmedValueSource, IDisposable
    {
        private readonly ICIdLoggedInUserService _loggedInUserService;

        public IsEmailConfirmedValueSource(ICIdLoggedInUserService loggedInUserService)
        {
            _loggedInUserService = loggedInUserService;
            _loggedInUserService.LoggedIn += OnLoggedIn;
            _loggedInUserService.SignedOut += Invalidate;
            _loggedInUserService.ProfileUpdated += Invalidate;
        }

        protected override bool CalculateValue() => _loggedInUserService.LoggedInUser?.IsEmailConfirmed ?? false;

        /// <summary>
        /// LoggedIn passes event args that Invalidate does not take, so this adapter is needed;
        /// Dispose must unsubscribe this same method.
        /// </summary>
        private void OnLoggedIn(CIdLoggedInEventArgs args) => Invalidate();

        public void Dispose()
        {
            _loggedInUserService.LoggedIn -= OnLoggedIn;
            _loggedInUserService.SignedOut -= Invalidate;
            _loggedInUserService.ProfileUpdated -= Invalidate;
        }
    }
}
