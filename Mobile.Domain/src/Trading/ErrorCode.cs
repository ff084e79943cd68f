namespace Mobile.Domain.Trading
{
    /// <summary>
    /// Why a broker (Elronex) request failed.
    /// </summary>
    public enum ErrorCode
    {
        Unknown,
        UnknownError = Unknown,
        BadEmail,
        RetryLater,
        InternalError,
        CannotConnectToTheServer,
        InsufficientFunds
    }
}
