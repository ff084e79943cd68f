/*
 * Profile status values. Later names alias the first seven states, so Pending, Draft and
 * Unverified, for example, are the same value at runtime.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum Status
    {
        Draft,

        Submitted,

        Validated,

        Rejected,

        RevisionRequired,

        Cancelled,

        /// <summary>No status given.</summary>
        None,

        // Other names the callers use for the same states.
        Initiated = Draft,
        Pending = Draft,
        Unverified = Draft,
        NeedToVerify = RevisionRequired,
        Valid = Validated,
        Invalid = Rejected,
        Failed = Rejected,
        /// <summary>
        /// Registered opens a separate block at 100, so RegistrationSubmitted through
        /// PendingApproval take 101 to 110 and never share a value with the aliased states 0 to 6.
        /// </summary>
        Registered = 100,
        RegistrationSubmitted,
        DocumentsRequired,
        Unsatisfactory,
        RestrictedFinancialCategorization,
        Expired,
        New,
        PendingVoucher,
        Verified,
        Error,
        PendingApproval,
        Approved = Validated,
        Undefined = None,
    }
}
