/*
 * Builds a LogEvent from the caller's values plus context taken on the calling thread: managed
 * thread id, milliseconds from TimeFromStartService, local time from DateTime.Now, and the thread
 * name.
 */
using System.Threading;
using Core.Tools.Application.Instrumentation.Performance;
using Mobile.Domain.Instrumentation.Log;
using System;
using System.Security.Authentication.ExtendedProtection;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public class LogEventsFactory : ILogEventsFactory
    {
        public ILogEvent Create(string loggerName, LogLevel logLevel, string messageOrNull, Exception exceptionOrNull)
        {
            return new LogEvent(
                logLevel,
                messageOrNull,
                Thread.CurrentThread.ManagedThreadId,
                TimeFromStartService.Instance.GetMillisecondsPassedFromStart(),
                loggerName,
                exceptionOrNull,
                DateTime.Now,
                GetThreadNameOrPlaceHolder());
        }

        /// <summary>
        /// Unnamed threads get four spaces, so the rendered 'TID:n:' field is followed by a fixed
        /// blank rather than nothing.
        /// </summary>
        private const string ThreadNamePlaceholder = "    ";

        private static string GetThreadNameOrPlaceHolder()
        {
            return Thread.CurrentThread.Name ?? ThreadNamePlaceholder;
        }
    }
}
