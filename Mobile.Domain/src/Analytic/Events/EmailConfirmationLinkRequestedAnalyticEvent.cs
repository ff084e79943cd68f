/*
 * Empty event marked as both a logged-in and a single analytic event.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class EmailConfirmationLinkRequestedAnalyticEvent : IAnalyticLoggedInEvent, IAnalyticSingleEvent
    {
    }
}
