namespace Mobile.Domain.Deals
{
    /// <summary>
    /// Outcome of a deal's execution; only Filled and PartiallyFilled mean volume was traded.
    /// </summary>
    public enum DealStatus
    {
        Filled = 0,
        PartiallyFilled = 1,
        Rejected = 2,
        Error = 3,
        Missed = 4,
        InternallyRejected = 5,
        // Copy deals (JM history) add these.
        ClosedCompletely = 6,
        Cancelled = 7,
        ClosedPartially = 8,
        // Request stages, told apart by DealStatusToColorConverterBase.
        Requested = 9,
        Accepted = 10,
        Info = 11,
        Price = 12,
        Processed = 13
    }
}
