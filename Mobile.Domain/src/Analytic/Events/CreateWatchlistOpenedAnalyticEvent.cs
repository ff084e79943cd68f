namespace Mobile.Domain.Analytic.Events
{
    /// <summary>
    /// This event is written when the module to create a new watchlist was opened
    /// </summary>
    public class CreateWatchlistOpenedAnalyticEvent : IAnalyticEvent
    {
    }
}
