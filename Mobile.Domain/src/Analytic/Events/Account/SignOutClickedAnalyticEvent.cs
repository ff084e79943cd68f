/*
 * Analytics event with no data, marking a sign-out click.
 */
namespace Mobile.Domain.Analytic.Events.Account
{
    public class SignOutClickedAnalyticEvent : IAnalyticLoggedInEvent
    {
        public SignOutClickedAnalyticEvent()
        {
        }
    }
}
