namespace Mobile.Infrastructure.Server.Services
{
    /// <summary>
    /// Told about each trend-bar request by symbol id and client message id, start and end.
    /// </summary>
    public interface IHangingTrendbarRequestsTrackingService
    {
        void OnRequestedStarted(long symbolId, string clientMessageId);
        void OnRequestCompleted(long symbolId, string clientMessageId);
    }
}
