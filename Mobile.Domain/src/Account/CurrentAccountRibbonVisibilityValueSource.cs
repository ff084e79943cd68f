/*
 * UI-thread boolean value source that decides whether the current account ribbon is shown. It is
 * true unless the current linked account is shared with the logged-in user. It recalculates
 * whenever the current linked account is invalidated.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.ValueSources;
using Core.Tools.Threading;

namespace Mobile.Domain.Account
{
    [Export(typeof(ICurrentAccountRibbonVisibilityValueSource), InstanceKind.SingleForAll)]
    public class CurrentAccountRibbonVisibilityValueSource : ValueSource<bool>, ICurrentAccountRibbonVisibilityValueSource
    {
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        private readonly ISharingStatusDetectionService _sharingStatusDetectionService;

        public CurrentAccountRibbonVisibilityValueSource(
            ICurrentLinkedAccountProvider currentLinkedAccountProvider,
            ISharingStatusDetectionService sharingStatusDetectionService) : base(ThreadKind.Ui)
        {
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _sharingStatusDetectionService = sharingStatusDetectionService;
            // Subscribed here and removed in Dispose; without the unsubscribe, the provider keeps
            // this instance reachable through the handler.
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += Invalidate;
        }

        protected override bool CalculateValue()
        {
            var currentLinkedAccount = _currentLinkedAccountProvider.CurrentLinkedAccount.Value;

            // No linked account counts as visible, and so do Unshared and SharedByMe accounts.
            return currentLinkedAccount == null || _sharingStatusDetectionService.GetStatus(currentLinkedAccount) != AccountSharingStatus.SharedWithMe;
        }

        public void Dispose()
        {
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= Invalidate;
        }
    }
}
