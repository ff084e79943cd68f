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
        InternallyRejected = 5
    }
}
