/*
 * Stores typed settings as strings through the shared preferences service. Each setter formats
 * with the invariant culture. Each getter parses the stored text back and returns null when the
 * key is missing or the text does not parse, so a value of the wrong type reads as null.
 */
using System;
using System.Globalization;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
  /// <summary>
  /// Platform settings kept as invariant strings in the app's shared preferences. A null written
  /// through SetDateTime or SetTimeSpan removes the key.
  /// </summary>
  public class DroidPlatformSpecificSettingsStorage : IPlatformSpecificSettingsStorage
  {
    private readonly IDroidSharedPreferencesService _sharedPreferencesService;

    public DroidPlatformSpecificSettingsStorage(IDroidSharedPreferencesService sharedPreferencesService)
    {
      _sharedPreferencesService = sharedPreferencesService;
    }

    public string GetString(string key) => _sharedPreferencesService.ReadString(key);

    public void SetString(string key, string value) => _sharedPreferencesService.PutString(key, value);

    /// <summary>
    /// This accepts "True" and "False" in any letter case, which covers what SetBoolean writes.
    /// </summary>
    public bool? GetBoolean(string key) => bool.TryParse(GetString(key), out var value) ? value : (bool?)null;

    public void SetBoolean(string key, bool value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

    /// <summary>
    /// NumberStyles.Integer allows a leading sign and surrounding white space, but no group
    /// separators.
    /// </summary>
    public long? GetLong(string key) =>
      long.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : (long?)null;

    public void SetLong(string key, long value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

    /// <summary>
    /// RoundtripKind keeps the Kind recorded by the "o" format, so a value stored as UTC reads back
    /// as UTC.
    /// </summary>
    public DateTime? GetDateTime(string key) =>
      DateTime.TryParse(GetString(key), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var value) ? value : (DateTime?)null;

    public void SetDateTime(string key, DateTime? value) => SetString(key, value?.ToString("o", CultureInfo.InvariantCulture));

    /// <summary>
    /// The "c" format is the constant TimeSpan form; for example, 1 day 2 h 3 min is written and
    /// read as 1.02:03:00.
    /// </summary>
    public TimeSpan? GetTimeSpan(string key) =>
      TimeSpan.TryParseExact(GetString(key), "c", CultureInfo.InvariantCulture, out var value) ? value : (TimeSpan?)null;

    public void SetTimeSpan(string key, TimeSpan? value) => SetString(key, value?.ToString("c", CultureInfo.InvariantCulture));
  }
}
