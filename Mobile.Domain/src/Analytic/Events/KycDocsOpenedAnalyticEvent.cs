/*
 * Empty marker analytic event with no data; the type alone identifies it.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class KycDocsOpenedAnalyticEvent : IAnalyticEvent
    {
    }   
}
