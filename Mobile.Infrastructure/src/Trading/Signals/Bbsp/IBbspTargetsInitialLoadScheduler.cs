/*
 * Takes symbol aliases one at a time but raises InitialLoadRequired with a collection, so a single
 * event can carry several aliases.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Trading.Signals.Bbsp
{
    public interface IBbspTargetsInitialLoadScheduler : IDisposable
    {
        void ScheduleInitialLoad(string symbolAlias);

        event Action<IReadOnlyCollection<string>> InitialLoadRequired;
    }
}
