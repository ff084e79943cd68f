/*
 * A disposable memory cleanup service contract that declares no members of its own.
 */
using System;

namespace Mobile.Droid.Infrastructure.Services
{
  public interface IDroidMemoryCleanupUIThreadService : IDisposable
  {
  }
}
