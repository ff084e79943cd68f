namespace Mobile.Infrastructure.Server.Translators
{
    public interface IServerSessionIdProvider
    {
        /// <summary>
        /// Changes on every authentication to the trading server, so objects from an earlier
        /// session can be told apart.
        /// </summary>
        int SessionId { get; }
    }
}
