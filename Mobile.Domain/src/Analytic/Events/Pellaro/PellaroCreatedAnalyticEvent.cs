/*
 * Implements only the single-event marker, not IAnalyticEvent, and keeps the user id and channel
 * strings as passed, without checks.
 */
namespace Mobile.Domain.Analytic.Events.Pellaro;

public class PellaroCreatedAnalyticEvent : IAnalyticSingleEvent
{
    public PellaroCreatedAnalyticEvent(string userId, string channel)
    {
        UserId = userId;
        Channel = channel;
    }

    public string UserId { get; }
    public string Channel { get; }
}
