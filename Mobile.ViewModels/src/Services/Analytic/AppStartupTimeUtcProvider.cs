/*
 * Records the application's UTC startup time the first time the handler interface is called. Later
 * calls leave that time unchanged. Until the first call, StartupTime holds default(DateTime).
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Time;

namespace Mobile.ViewModels.Services.Analytic
{
    public interface IAppStartupTimeUtcProvider
    {
        DateTime StartupTime { get; }
    }

    public interface IAppStartupTimeUtcHandler
    {
        void UpdateStartupUtcTimeIfNeeded();
    }

    [Export(InstanceKind.Singleton, typeof(IAppStartupTimeUtcProvider), typeof(IAppStartupTimeUtcHandler))]
    public sealed class AppStartupTimeUtcProvider : IAppStartupTimeUtcHandler, IAppStartupTimeUtcProvider
    {
        private readonly ILocalTimeService _localTimeService;

        private bool _isInitialized;

        public AppStartupTimeUtcProvider(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through
        /// IAppStartupTimeUtcHandler.
        /// </summary>
        void IAppStartupTimeUtcHandler.UpdateStartupUtcTimeIfNeeded()
        {
            if (_isInitialized)
            {
                return;
            }
            _isInitialized = true;

            // The time comes from the local time service, so it depends on that service rather
            // than on the system clock.
            StartupTime = _localTimeService.LocalUtcNow;
        }

        public DateTime StartupTime { get; private set; }
    }
}
