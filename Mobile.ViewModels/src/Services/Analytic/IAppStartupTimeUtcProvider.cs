/*
 * A read-only DateTime for app startup, paired with the startup time handler.
 */
using System;

namespace Mobile.ViewModels.Services.Analytic
{
    public interface IAppStartupTimeUtcProvider
    {
        DateTime StartupTime { get; }
    }
}
