/*
 * Produces a nullable flag saying whether the current account is shared with the user, calculated
 * on the main thread. The constructor hooks Invalidate to the linked account's invalidation and to
 * updates of the stored last-login information, and Dispose unhooks both. CalculateValue asks the
 * detection service about the live linked account when one exists, and otherwise falls back to the
 * stored login status.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// Each dependency gets its own instance, so each consumer needs its own Dispose call to drop
    /// that instance's two event handlers.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(ICurrentAccountIsSharedWithMeValueSource))]
    public sealed class CurrentAccountIsSharedWithMeValueSource : ValueSource<bool?>, ICurrentAccountIsSharedWithMeValueSource
    {
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly ISharingStatusDetectionService _sharingStatusDetectionService;

        public CurrentAccountIsSharedWithMeValueSource(ICurrentLinkedAccountProvider currentLinkedAccountProvider,
            ILastLoggedInUserInformationService lastLoggedInUserInformationService,
            ISharingStatusDetectionService sharingStatusDetectionService) : base(ThreadKind.MainThread)
        {
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _sharingStatusDetectionService = sharingStatusDetectionService;
            // Both inputs read by CalculateValue raise Invalidate, so a change to either one leads
            // to a new result.
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += Invalidate;
            _lastLoggedInUserInformationService.Updated += Invalidate;
        }

        /// <summary>
        /// Removes the two handlers added in the constructor. Until this runs, the instance stays
        /// referenced by both event publishers.
        /// </summary>
        public void Dispose()
        {
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= Invalidate;
            _lastLoggedInUserInformationService.Updated -= Invalidate;
        }

        /// <summary>
        /// Returns null only when there is no current linked account and no remembered status from
        /// the last login.
        /// </summary>
        protected override bool? CalculateValue()
        {
            var currentLinkedAccount = _currentLinkedAccountProvider.CurrentLinkedAccount.Value;

            // A live account takes precedence; any status other than SharingToMe yields false.
            if (currentLinkedAccount != null)
            {
                // Only the live account is checked here, so a stored SharingToMe status from the
                // last login does not override a different live status.
                var filledSharingStatus = _sharingStatusDetectionService.GetStatus(currentLinkedAccount);

                if (filledSharingStatus is AccountSharingStatus.SharingToMe)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (_lastLoggedInUserInformationService.SharingStatus != null)
            {
                // Fallback to the stored status from the last login, so the answer is known before
                // an account is linked.
                var lastLoggedInSharingStatus = _lastLoggedInUserInformationService.SharingStatus == AccountSharingStatus.SharingToMe;

                // For example, a stored SharingToMe gives true, and any other stored status gives
                // false.
                return lastLoggedInSharingStatus;
            }

            return null;
        }
    }
}
