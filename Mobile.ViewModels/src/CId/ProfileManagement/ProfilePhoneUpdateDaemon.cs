/*
 * Holds a pending phone-number change in the authentication memento and writes it to the KYC
 * profile once a user is logged in and the profile repository is ready. Update records the number
 * together with the current user's id. Update, the login event and the repository's ready-changed
 * event then all call UpdatePhoneIfNeeded, which applies the change only when the stored owner id
 * matches the logged-in user. The memento is cleared after a save, or when another user turns out
 * to be logged in.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using System;

namespace Mobile.ViewModels.CId.ProfileManagement
{
    /// <summary>
    /// Profile can be updated only when <see cref="ICIdLoggedInUserService.LoggedInUser"/> is not <code>null</code> and <see cref="IKycProfileRepository.IsReady"/> is <code>true</code>
    /// <see cref="ICIdAuthenticationViewModelMementoService"/> should be used to persist wanted profile changes
    /// </summary>
    [Export(InstanceKind.Singleton)]
    public class ProfilePhoneUpdateDaemon : IProfilePhoneUpdateDaemon
    {
        [NotNull] private readonly ICIdAuthenticationViewModelMementoService _cIdAuthenticationViewModelMementoService;
        [NotNull] private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        [NotNull] private readonly IKycProfile _kycProfile;
        [NotNull] private readonly IKycProfileRepository _kycProfileRepository;

        public ProfilePhoneUpdateDaemon(
            [NotNull] ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
            [NotNull] IKycProfile kycProfile,
            [NotNull] IKycProfileRepository kycProfileRepository,
            [NotNull] ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;
            _kycProfile = kycProfile;
            _kycProfileRepository = kycProfileRepository;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;

            // These two events are the moments when a blocked update may become possible; both are
            // removed again in Dispose.
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
            _kycProfileRepository.IsReadyChanged += OnKycProfileRepositoryIsReadyChanged;
        }

        public void Update([CanBeNull] string phoneNumber)
        {
            // A null or empty number is ignored and leaves any earlier pending change in place.
            if (phoneNumber.IsNullOrEmpty())
            {
                return;
            }

            // The owner is the user logged in at call time, which ties the pending number to that
            // account.
            _cIdAuthenticationViewModelMementoService.PhoneOwnerId = _cIdMainConnectionStatusProvider.LoggedInUser.NotNull().UserId;
            _cIdAuthenticationViewModelMementoService.PhoneNumber = phoneNumber;

            UpdatePhoneIfNeeded();
        }

        private void OnLoggedIn([NotNull] CIdLoggedInEventArgs eventArgs)
        {
            UpdatePhoneIfNeeded();
        }

        private void OnKycProfileRepositoryIsReadyChanged()
        {
            UpdatePhoneIfNeeded();
        }

        /// <summary>
        /// Each early return keeps the memento, so a later login or ready event retries. Example:
        /// the repository is not ready yet, so the method returns here and runs again from
        /// IsReadyChanged.
        /// </summary>
        private async void UpdatePhoneIfNeeded()
        {
            if (_cIdAuthenticationViewModelMementoService.PhoneOwnerId == null)
            {
                return;
            }

            if (_kycProfileRepository.IsNotReady())
            {
                return;
            }

            var userId = _cIdMainConnectionStatusProvider.LoggedInUser?.UserId;
            if (userId == null)
            {
                return;
            }

            // Another user is logged in, so the pending number belongs to someone else and is
            // dropped without saving.
            if (userId != _cIdAuthenticationViewModelMementoService.PhoneOwnerId)
            {
                CleanUpMemento();
                return;
            }

            _kycProfile.Phone = _cIdAuthenticationViewModelMementoService.PhoneNumber;
            await _kycProfileRepository.Save();

            // The memento is cleared only after Save has completed.
            CleanUpMemento();
        }

        private void CleanUpMemento()
        {
            _cIdAuthenticationViewModelMementoService.PhoneOwnerId = null;
            _cIdAuthenticationViewModelMementoService.PhoneNumber = null;
        }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            _kycProfileRepository.IsReadyChanged -= OnKycProfileRepositoryIsReadyChanged;
        }
    }
}
