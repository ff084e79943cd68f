/*
 * Record event carrying a nickname; two instances compare equal when their nicknames match.
 */
namespace Mobile.Domain.Analytic.Events.Invite
{
    public record InviteLink1IsSharedEvent(string Nickname) : IAnalyticEvent;
}
