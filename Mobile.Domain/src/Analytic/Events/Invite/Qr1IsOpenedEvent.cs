/*
 * Record event holding a nickname; two instances are equal when their nicknames are equal.
 */
namespace Mobile.Domain.Analytic.Events.Invite
{
    public record Qr1IsOpenedEvent(string Nickname) : IAnalyticEvent;
}
