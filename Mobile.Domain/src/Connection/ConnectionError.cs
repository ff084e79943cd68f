namespace Mobile.Domain.Connection
{
    /// <summary>
    /// A request that failed because the connection did, not because the server refused it.
    /// </summary>
    public class ConnectionError : Error
    {
        public ConnectionError(string description) : base(description)
        {
        }
    }
}
