/*
 * Holds one log service set by Initialize. GetLogService throws InvalidOperationException until a
 * non-null service is set, and a later Initialize call replaces it.
 */
using System;
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public class LogServiceProvider : ILogServiceProvider
    {
        private ILogService _logService;

        public ILogService GetLogService()
        {
            if (_logService == null)
            {
                throw new InvalidOperationException("Not initialized");
            }

            return _logService;
        }

        public void Initialize(ILogService logService)
        {
            _logService = logService;
        }
    }
}
