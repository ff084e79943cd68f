/*
 * Keeps the app's culture name, persists it in the "current.culture" setting and applies it to the
 * localized string resources. The name is read lazily from storage and cached, and callers get
 * "en-US" while nothing is stored. A change writes storage, notifies listeners through the
 * main-thread event, and raises CurrentCultureChangedByUser only for changes made by the user.
 * ApplyCulture applies the culture before recording it, while
 * ChangeCurrentCultureNameWithoutApplying only records it.
 */
using System;
using System.Globalization;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Localization;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Localization
{
	[Export(InstanceKind.Full, new Type[] { typeof(ICurrentCultureService) })]
	public class CurrentCultureService : ICurrentCultureService
	{
		public const string DefaultCulture = "en-US";

		private readonly Event<ICurrentCultureChangedListener> _currentCultureChangedEvent;

		private readonly Lazy<IPlatformSpecificSettingsStorage> _platformSpecificSettingsStorage;

		private string? _currentCulture;

		public CurrentCultureService(Lazy<IPlatformSpecificSettingsStorage> platformSpecificSettingsStorage)
		{
			_platformSpecificSettingsStorage = platformSpecificSettingsStorage;
			_currentCultureChangedEvent = new Event<ICurrentCultureChangedListener>(ThreadKind.Main);
		}

		public void ApplyCulture(string cultureName, CultureChangeType changeType)
		{
			Apply(cultureName);
			ChangeCurrentCultureName(cultureName, changeType);
		}

		public void ApplyCurrentCulture()
		{
			Apply(GetCachedCurrentCultureName());
		}

		public IEvent<ICurrentCultureChangedListener> CurrentCultureChangedEvent => _currentCultureChangedEvent;

		public event Action? CurrentCultureChangedByUser;

		public void ChangeCurrentCultureNameWithoutApplying(string value)
		{
			ChangeCurrentCultureName(value, CultureChangeType.Unknown);
		}

		// Reads storage directly instead of the cache, so this stays false until a name is
		// actually stored, even though GetCurrentCultureName falls back to en-US.
		public bool WasValueSet => GetCultureName() != null;

		public string GetCurrentCultureName()
		{
			return GetCachedCurrentCultureName();
		}

		private void ChangeCurrentCultureName(string value, CultureChangeType changeType)
		{
			_currentCulture = value;
			_platformSpecificSettingsStorage.Value.SetString("current.culture", value);
			_currentCultureChangedEvent.ForEachListener(delegate(ICurrentCultureChangedListener listener)
			{
				listener.OnCurrentCultureChanged();
			});
			if (changeType == CultureChangeType.ByUser)
			{
				CurrentCultureChangedByUser.Raise();
			}
		}

		private string GetCachedCurrentCultureName()
		{
			if (_currentCulture == null)
			{
				_currentCulture = GetCultureName();
			}
			// The fallback is not cached, so each call tries storage again while nothing is
			// stored.
			return _currentCulture ?? "en-US";
		}

		private static void Apply(string cultureName)
		{
			// The CultureInfo constructor throws for a name it does not recognize; in ApplyCulture
			// that happens before anything is stored or announced.
			CultureInfo cultureInfo = new CultureInfo(cultureName);
			MobileStrings.Culture = cultureInfo;
			MobileNotificationStrings.Culture = cultureInfo;
			SymbolsTranslations.Culture = cultureInfo;
		}

		private string? GetCultureName()
		{
			return _platformSpecificSettingsStorage.Value.GetString("current.culture");
		}
	}
}
