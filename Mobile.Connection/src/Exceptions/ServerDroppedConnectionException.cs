using System;

namespace Mobile.Connection.Exceptions
{
    /// <summary>
    /// The server closed the connection (the socket read returned no bytes).
    /// </summary>
    public class ServerDroppedConnectionException : Exception
    {
        public ServerDroppedConnectionException()
            : base("Server dropped the connection")
        {
        }
    }
}
