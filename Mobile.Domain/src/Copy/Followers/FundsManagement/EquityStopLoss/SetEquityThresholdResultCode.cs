namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public enum SetEquityThresholdResultCode
    {
        Success,
        Removed,
        InvalidEquityThreshold,
        UnknownError,

        // Other names the callers use for the same results.
        EquityStopLossSetSuccessfully = Success,
        SuccessfullyRemoved = Removed,
        InvalidThresholdLevel = InvalidEquityThreshold,
        CantSetEquityStopLoss = UnknownError
    }
}
