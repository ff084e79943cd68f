/*
 * A disposable culture-saving monitor contract that declares no members of its own.
 */
using System;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
  public interface ISaveCurrentCultureToDroidSharedPreferencesMonitor : IDisposable
  {
  }
}
