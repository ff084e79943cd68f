/*
 * Sets the default culture and UI culture to the provider's current culture, so threads that have
 * not set their own use it for formatting and resource lookup.
 */
using System;
using System.Globalization;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Localization;

namespace Mobile.Infrastructure.Localization
{
	[Export(InstanceKind.Full, new Type[] { typeof(IMobileLocalizationService) })]
	public class MobileLocalizationService : IMobileLocalizationService
	{
		private readonly ICurrentCultureProvider _currentCultureProvider;

		public MobileLocalizationService(ICurrentCultureProvider currentCultureProvider)
		{
			_currentCultureProvider = currentCultureProvider;
		}

		public virtual void ApplyCultureSettingsToAllThreads()
		{
			CultureInfo.DefaultThreadCurrentCulture = _currentCultureProvider.CurrentCulture;
			CultureInfo.DefaultThreadCurrentUICulture = _currentCultureProvider.CurrentCulture;
		}
	}
}
