namespace Mobile.Infrastructure.Server.Managers
{
    /// <summary>
    /// The interface initializes connection dependent entities.
    /// </summary>
    public interface IConnectionDependentServicesInitializer
    {
        void OnConnectedToServer();

        void OnConnectedToCid();

        /// <summary>
        /// Three hooks: one before connecting, and one after each connection succeeds.
        /// </summary>
        void OnBeforeConnectionStarted();
    }
}
