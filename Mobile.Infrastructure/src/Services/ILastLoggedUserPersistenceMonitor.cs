/*
 * Marker contract for a disposable monitor that adds no members beyond IDisposable.
 */
using System;

namespace Mobile.Infrastructure.Services
{
    public interface ILastLoggedUserPersistenceMonitor : IDisposable
    {
    }
}
