/*
 * Callback for objects that want to hear when the date changes.
 */
using System;

namespace Mobile.Domain.Timers
{
    public interface IDateChangedEventListener
    {
        void OnDateChanged();
    }
}
