namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// Connected is the first member, so it is the default value of this enum.
    /// </summary>
    public enum ConnectionResult
    {
        Connected,
        Timeout,
        OtherError
    }
}
