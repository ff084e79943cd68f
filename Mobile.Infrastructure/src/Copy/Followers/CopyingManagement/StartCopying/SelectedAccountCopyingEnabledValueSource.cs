/*
 * Exposes whether following is enabled in the group of the currently selected trader account. The
 * value is null when no account is selected. A selection change caches the new account and
 * invalidates the base, which then recomputes through CalculateValue. Dispose removes the
 * subscription.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.ValueSources;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying
{
    [Export(instanceKind: InstanceKind.InstancePerDependency, "Copy", typeof(ISelectedAccountCopyingEnabledValueSource))]
    public partial class SelectedAccountCopyingEnabledValueSource : ValueSourcePerDependency<bool?>, ISelectedAccountCopyingEnabledValueSource
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        private ICIdTraderAccount? _account;

        public SelectedAccountCopyingEnabledValueSource(ISelectedAccountProvider selectedAccountProvider) : base(ThreadKind.Main)
        {
            _selectedAccountProvider = selectedAccountProvider;
            _selectedAccountProvider.SelectedAccountChanged += OnSelectedAccountChanged;

            // Runs the handler once so the account already selected at construction is picked up
            // without waiting for a change event.
            OnSelectedAccountChanged();
        }

        /// <summary>
        /// Reads the cached account, not the provider, so the value reflects the last change
        /// notification.
        /// </summary>
        protected override bool? CalculateValue()
        {
            return _account?.IsFollowingEnabledInGroup;
        }

        private void OnSelectedAccountChanged()
        {
            _account = _selectedAccountProvider.SelectedAccount;
            Invalidate();
        }

        public override void Dispose()
        {
            _selectedAccountProvider.SelectedAccountChanged -= OnSelectedAccountChanged;
            base.Dispose();
        }
    }
}
