/*
 * Payload-free analytic event; the type itself is the only information it carries.
 */
using Core.Mapper.Dependency;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Analytic.Events.Copy;

public class GoToInvestmentTapEvent : IAnalyticEvent
{
    public GoToInvestmentTapEvent()
    {
       
    }
}
