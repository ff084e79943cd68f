namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// The interface provides CId connection name for connection.
    /// </summary>
    public interface ICIdConnectionNameProvider
    {
        /// <summary>
        /// Takes no arguments, so the name cannot depend on any particular connection instance.
        /// </summary>
        string GetName();
    }
}
