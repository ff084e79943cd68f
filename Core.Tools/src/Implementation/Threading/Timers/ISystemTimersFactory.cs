/*
 * Declares a factory for ISystemTimer that takes a callback, an int due time and an int period.
 */
using System;

namespace Core.Tools.Implementation.Threading.Timers
{
    public interface ISystemTimersFactory
    {
        ISystemTimer Create(Action callback, int dueTime, int period);
    }
}
