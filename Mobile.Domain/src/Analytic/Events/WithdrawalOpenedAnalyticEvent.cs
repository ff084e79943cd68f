/*
 * Payload-free analytic event; the type itself is the only information.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class WithdrawalOpenedAnalyticEvent : IAnalyticEvent
    {
        public WithdrawalOpenedAnalyticEvent()
        {
        }
    }
}
