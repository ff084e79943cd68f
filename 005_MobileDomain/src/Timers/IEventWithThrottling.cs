using System;

namespace Mobile.Domain.Timers
{
    public interface IEventWithThrottling
    {
    }
}
