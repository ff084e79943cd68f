/*
 * A readiness provider type that adds nothing to IReadyStatusProvider.
 */
using System;

namespace Mobile.Domain.Application.Ready
{
    public interface ISystemReadyMonitor : IReadyStatusProvider
    {
    }
}
