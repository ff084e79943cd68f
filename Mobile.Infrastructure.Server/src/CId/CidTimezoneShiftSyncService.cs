/*
 * Keeps the user's time offset and the profile's timezone shift in step once Start has been
 * called. On start and on each profile update, a shift stored in the profile overwrites the local
 * offset, and a profile without one receives the local offset instead. A later local offset change
 * is sent to the profile whenever it differs from the stored shift. Signing out resets the local
 * offset. Writes to the profile happen only while the update service is ready and a user is logged
 * in.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.Connection;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Server.CId
{
    [Export(typeof(ICidTimezoneShiftSyncService))]
    public class CidTimezoneShiftSyncService : ICidTimezoneShiftSyncService
    {
        private readonly ICIdMainConnectionStatusProvider _loggedInUserService;
        private readonly ICidProfileUpdateService _profileUpdateService;
        private readonly IExtendedUserTimeOffsetService _userTimeOffsetService;

        public CidTimezoneShiftSyncService(
            ICIdMainConnectionStatusProvider loggedInUserService,
            IExtendedUserTimeOffsetService userTimeOffsetService,
            ICidProfileUpdateService profileUpdateService
            )
        {
            _loggedInUserService = loggedInUserService;
            _userTimeOffsetService = userTimeOffsetService;
            _profileUpdateService = profileUpdateService;
        }

        public void Start()
        {
            _loggedInUserService.ProfileUpdated += SyncLoggedInUser;
            _userTimeOffsetService.TimeOffsetChanged += OnTimeOffsetChanged;
            _loggedInUserService.SignedOut += OnSignedOut;

            // Runs once right away, so a user who is already logged in before Start is synced
            // without waiting for a profile update.
            SyncLoggedInUser();
        }

        private void OnSignedOut()
        {
            _userTimeOffsetService.Reset();
        }

        private void OnTimeOffsetChanged()
        {
            if (!_profileUpdateService.IsReady)
            {
                return;
            }

            var cIdUserProfile = _loggedInUserService.LoggedInUser;

            if (cIdUserProfile == null)
            {
                return;
            }

            var userTimeOffset = _userTimeOffsetService.UserTimeOffset;

            // A profile with no stored shift compares unequal, so the local offset is sent.
            if(userTimeOffset != cIdUserProfile.TimezoneShift)
            {
                UpdateTimezoneShiftOnCid();
            }
        }

        private void SyncLoggedInUser()
        {
            var cIdUserProfile = _loggedInUserService.LoggedInUser;

            if (cIdUserProfile == null)
            {
                return;
            }

            if (cIdUserProfile.TimezoneShift != null)
            {
                // The profile value wins here; if this assignment raises TimeOffsetChanged, the
                // handler finds the two values equal and sends nothing.
                _userTimeOffsetService.UserTimeOffset = cIdUserProfile.TimezoneShift.Value;

                return;
            }

            UpdateTimezoneShiftOnCid();
        }

        private void UpdateTimezoneShiftOnCid()
        {
            if (_profileUpdateService.IsReady)
            {
                // Sent with no cancellation and no result; when the service is not ready the
                // change is dropped, not queued.
                _profileUpdateService.SaveUserTimezoneShiftAsync(_userTimeOffsetService.UserTimeOffset, PublicCancellationToken.None);
            }
        }

        public void Dispose()
        {
            _loggedInUserService.ProfileUpdated -= SyncLoggedInUser;
            _userTimeOffsetService.TimeOffsetChanged -= OnTimeOffsetChanged;
            _loggedInUserService.SignedOut -= OnSignedOut;
        }
    }
}
