/*
 * Decides whether a trader account that is not confirmed should be disabled.
 */
using Mobile.Domain.CId.Account;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public interface ICopyAccountAvailabilityProvider
    {
        public bool ShouldDisableNotConfirmedAccount(ICIdTraderAccount account);
    }
}
