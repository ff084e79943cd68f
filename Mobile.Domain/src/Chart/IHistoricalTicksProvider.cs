/*
 * Loads historical ticks for a task and raises Loaded with the sender, the ticks and a date.
 */
using Mobile.Domain.TickData;
using System;

namespace Mobile.Domain.Chart
{
    public interface IHistoricalTicksProvider
    {
        event Action<IHistoricalTicksProvider, ITickData[], DateTime> Loaded;
        void StopLoading();
        void GetTickData( LoadTickDataTask task );
    }
}
