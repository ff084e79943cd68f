/*
 * Logs a named action against a report threshold and a maximum waiting time; the logger itself is
 * disposable.
 */
using System;

namespace Mobile.Droid.ViewModels.Instrumentation
{
    public interface ILongOperationLogger : IDisposable
    {
        void Log(string operationName, Action action, TimeSpan thresholdForReport, TimeSpan maxWaitingTime);
    }
}
