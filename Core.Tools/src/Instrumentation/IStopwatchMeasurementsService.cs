/*
 * Declares a scope measurement that returns an IDisposable, given a logger, a title and any number
 * of parameters, including none.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;

namespace Core.Tools.Instrumentation
{
    public interface IStopwatchMeasurementsService
    {
        IDisposable Measure(ILogger logger, string title, params object[] parameters);
    }
}
