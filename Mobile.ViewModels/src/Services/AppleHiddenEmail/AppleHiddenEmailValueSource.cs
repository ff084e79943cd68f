/*
 * Publishes, as a singleton boolean value source, whether the logged-in user's email ends with
 * Apple's private relay suffix. Login, sign-out and profile-update events from the connection
 * status provider mark the value stale. CalculateValue then recomputes it from whoever is logged
 * in at that moment.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;

using Mobile.Domain.Connection;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Services.AppleHiddenEmail
{
    [Export(InstanceKind.Singleton, typeof(IAppleHiddenEmailValueSource))]
    public class AppleHiddenEmailValueSource : ValueSource<bool>, IAppleHiddenEmailValueSource
    {
        private const string AppleHiddenEmailTail = "@privaterelay.appleid.com";
        private readonly ICIdMainConnectionStatusProvider _cIdLoggedInUserService;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AppleHiddenEmailValueSource));

        public AppleHiddenEmailValueSource(ICIdMainConnectionStatusProvider cIdLoggedInUserService)
        {
            _cIdLoggedInUserService = cIdLoggedInUserService;

            // Recalculated whenever the logged-in user changes.
            _cIdLoggedInUserService.LoggedIn += Invalidate;
            _cIdLoggedInUserService.SignedOut += Invalidate;
            _cIdLoggedInUserService.ProfileUpdated += Invalidate;
        }

        /// <summary>
        /// Adapts the event signature to the parameterless Invalidate inherited from ValueSource.
        /// The event arguments are ignored.
        /// </summary>
        private void Invalidate(CIdLoggedInEventArgs obj)
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // False when no user is logged in. Otherwise it is true only if the email ends with
            // the relay suffix, and it is logged either way.
            var userEmailAheadOfTail = _cIdLoggedInUserService.LoggedInUser != null && _cIdLoggedInUserService.LoggedInUser.Email.EndsWith(AppleHiddenEmailTail);
            _logger.Info($"{nameof(CalculateValue)}: {userEmailAheadOfTail}");

            return userEmailAheadOfTail;
        }
    }
}
