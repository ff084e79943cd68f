/*
 * Records memory trim events and reports when the last critical one happened.
 */
using System;

namespace Mobile.Droid.Infrastructure.Application
{
  public interface ITrimMemoryStatusService
  {
    DateTime? TryGetLastTimeOfCriticalEvent();

    void RegisterEvent(MemoryTrimEventType type);
  }
}
