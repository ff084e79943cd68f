using System;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Application
{
  /// <summary>
  /// Foreground state of the app as seen on the UI thread.
  /// </summary>
  public interface IForegroundUIThreadApplicationState : IApplicationState, IDisposable
  {
  }
}
