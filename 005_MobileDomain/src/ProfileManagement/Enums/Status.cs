namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Draft is 0 and so the default value.
    /// </summary>
    public enum Status
    {
        Draft,

        Submitted,

        Validated,

        Rejected,

        RevisionRequired
    }
}
