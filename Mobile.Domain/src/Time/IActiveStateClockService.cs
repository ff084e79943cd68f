/*
 * Clock contract with a per-second event and a date-change event; the per-second signal is also
 * exposed as a listener-based event.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Timers;
using System;

namespace Mobile.Domain.Time
{
    public interface IActiveStateClockService
    {
        event Action SecondPassed;
        event Action DateChanged;
        IEvent<ISecondPassedEventListener> SecondPassedEvent { get; }
    }
}
