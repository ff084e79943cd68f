/*
 * Inherits IDisposable and declares nothing of its own.
 */
using System;

namespace Mobile.Infrastructure.Application.States
{
    public interface IPersistenceServiceSaveOnAppDeactivatedMonitor : IDisposable
    {
    }
}
