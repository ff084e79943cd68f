/*
 * Raises separate events when mild or full memory cleanup is required.
 */
using System;

namespace Mobile.Droid.Infrastructure.Services
{
  public interface IDroidMemoryUIThreadEventsSource
  {
    event Action MildMemoryCleanupRequired;

    event Action FullMemoryCleanupRequired;
  }
}
