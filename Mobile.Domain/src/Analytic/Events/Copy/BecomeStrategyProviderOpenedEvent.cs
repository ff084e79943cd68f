/*
 * Payload-free analytic event; its type is the only information it carries.
 */
using Core.Mapper.Dependency;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Analytic.Events.Copy;

public class BecomeStrategyProviderOpenedEvent : IAnalyticEvent
{
    public BecomeStrategyProviderOpenedEvent()
    {
       
    }
}
