using System;
using Android.Content;
using Core.Tools.Extensions;
using AndroidApplication = Android.App.Application;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
  /// <summary>
  /// The app's default shared preferences file. PutString gives the commit's result, or null when
  /// no editor could be had; KeyValueChanged is raised only after a successful commit.
  /// </summary>
  public class DroidSharedPreferencesService : IDroidSharedPreferencesService
  {
    private readonly ISharedPreferences _sharedPreferences;

    public DroidSharedPreferencesService()
    {
      var context = AndroidApplication.Context;
      _sharedPreferences = context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
    }

    public event Action<string, string> KeyValueChanged;

    public bool? PutString(string key, string value)
    {
      var committed = _sharedPreferences.Edit()?.PutString(key, value)?.Commit();
      if (committed == true)
      {
        KeyValueChanged.Raise(key, value);
      }

      return committed;
    }

    public string ReadString(string key, string defaultValue = null) => _sharedPreferences.GetString(key, defaultValue);
  }
}
