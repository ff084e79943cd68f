/*
 * Reads and writes string preferences. A write returns a nullable boolean, and a change raises an
 * event with the key and value.
 */
using System;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
  public interface IDroidSharedPreferencesService
  {
    bool? PutString(string key, string value);
    
    string ReadString(string key, string defaultValue = null);

    event Action<string, string> KeyValueChanged;
  }
}
