/*
 * Marker contract for a disposable daemon that adds no members beyond IDisposable.
 */
using System;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    public interface ITutorialAnalyticDaemon : IDisposable
    {
    }
}
