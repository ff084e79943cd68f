/*
 * Remembers the UTC time, taken from the local time service, of the latest trim event it counts as
 * critical. Readers get null until such an event arrives.
 */
using System;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Time;

namespace Mobile.Droid.Infrastructure.Application
{
  public class TrimMemoryStatusService : ITrimMemoryStatusService
  {
    private DateTime? _lastCriticalEventDateTime;

    private readonly ILocalTimeService _localTimeService;

    public TrimMemoryStatusService(ILocalTimeService localTimeService)
    {
      _localTimeService = localTimeService;
    }

    public DateTime? TryGetLastTimeOfCriticalEvent()
    {
      return _lastCriticalEventDateTime;
    }

    public void RegisterEvent(MemoryTrimEventType type)
    {
      // Must be called on the main thread.
      ThreadAssert.IsMain();

      // Only RunningCritical, Complete and Moderate update the time. Every other type leaves it
      // unchanged.
      switch (type)
      {
        case MemoryTrimEventType.RunningCritical:
        case MemoryTrimEventType.Complete:
        case MemoryTrimEventType.Moderate:
          _lastCriticalEventDateTime = _localTimeService.LocalUtcNow;
          break;
      }
    }
  }
}
