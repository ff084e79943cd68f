/*
 * Inherits IDisposable and adds no members of its own.
 */
using System;

namespace Mobile.Infrastructure.Analytic.Monitors.Copy
{
    public interface ICopyingManagementMonitor : IDisposable
    {
    }
}
