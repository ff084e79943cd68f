using System;

namespace Mobile.Droid.Infrastructure.Application
{
  /// <summary>
  /// Foreground and background events raised on the UI thread.
  /// </summary>
  public interface IApplicationLifecycleUIThreadEventsSource
  {
    event Action EnterForeground;

    event Action EnterBackground;
  }
}
