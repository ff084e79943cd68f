namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// Success is the first member, so it is the default value of this enum.
    /// </summary>
    public enum ConnectionResult
    {
        Success,
        Timeout,
        OtherError
    }
}
