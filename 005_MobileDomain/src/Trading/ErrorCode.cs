namespace Mobile.Domain.Trading
{
    /// <summary>
    /// Why a broker (Elronex) request failed.
    /// </summary>
    public enum ErrorCode
    {
        Unknown,
        BadEmail,
        RetryLater,
        InternalError,
        CannotConnectToTheServer,
        InsufficientFunds
    }
}
