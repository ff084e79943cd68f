/*
 * Names three account sharing states and maps each alias below onto one of them, so aliases
 * compare equal to their target.
 */
namespace Mobile.Domain.Account
{
    /// <summary>
    /// Unshared is the zero value and therefore the default.
    /// </summary>
    public enum AccountSharingStatus
    {
        Unshared,
        SharedWithMe,
        SharedByMe,
        /// <summary>
        /// Aliases share their target's value, so ToString may print any name with that value.
        /// </summary>
        None = Unshared,
        OwnAccount = Unshared,
        Common = Unshared,
        SharedWith = SharedWithMe,
        Shared = SharedWithMe,
        SharingToMe = SharedWithMe,
        IAmViewer = SharedWithMe,
        CurrentTraderHasAccessToAccount = SharedWithMe,
        SharedBy = SharedByMe,
        Sharing = SharedByMe,
        AccountIsSharedWithCurrentTrader = SharedByMe,
    }
}
