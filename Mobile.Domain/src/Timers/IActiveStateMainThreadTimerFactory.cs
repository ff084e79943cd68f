/*
 * Creates main-thread timers; the schedule mode defaults to NormalPriority when the caller passes
 * none.
 */
using Core.Container.Attributes;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Time;
using System;

namespace Mobile.Domain.Timers
{
    public interface IActiveStateMainThreadTimerFactory
    {
        IActiveStateMainThreadTimer Create(ScheduleMode scheduleMode = ScheduleMode.NormalPriority);
    }
}
