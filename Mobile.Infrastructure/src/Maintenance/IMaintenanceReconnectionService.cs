/*
 * A disposable service contract with no members of its own.
 */
using System;

namespace Mobile.Infrastructure.Maintenance
{
    public interface IMaintenanceReconnectionService : IDisposable
    {
    }
}
