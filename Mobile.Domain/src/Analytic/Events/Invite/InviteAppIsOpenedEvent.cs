/*
 * Empty record event; record equality makes any two instances compare equal.
 */
namespace Mobile.Domain.Analytic.Events.Invite
{
    public record InviteAppIsOpenedEvent : IAnalyticEvent;
}
