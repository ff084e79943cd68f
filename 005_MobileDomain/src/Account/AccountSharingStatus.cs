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
    }
}
