/*
 * A disposable monitor contract that declares no members of its own.
 */
using System;

namespace Mobile.Droid.Infrastructure.Navigation
{
  public interface IHideKeyboardOnNavigationMonitor : IDisposable
  {
  }
}
