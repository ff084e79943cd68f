namespace Mobile.Connection.Connection.Requests
{
    /// <summary>
    /// Marks a request that the ping handler times and sends as a proxy ping.
    /// </summary>
    public interface IPingRequest
    {
    }
}
