/*
 * Keeps the current strategy-provider filter and sorting settings in memory, and resets them to
 * defaults at construction and on sign-out. ApplySettings and ApplySorting both replace the whole
 * settings object and skip equal values. They raise different events, so listeners can tell a
 * filter change from a sorting-only change. Both assert the main thread.
 */
using System;

using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;

using Mobile.Domain.Connection;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Copy.StrategyProviders;

[Export(typeof(IStrategyProvidersFilterSettingsStorage))]
public class StrategyProvidersFilterSettingsStorage : IStrategyProvidersFilterSettingsStorage, IDisposable
{
	private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
	private IStrategyProvidersFilterSettings _currentSettings;

	public StrategyProvidersFilterSettingsStorage(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
	{
		_cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
		// Sign-out resets the settings through the field directly, so neither SettingsChanged nor
		// SortingChanged fires and no main-thread assertion runs.
		_cIdMainConnectionStatusProvider.SignedOut += CleanSettings;
		CleanSettings();
	}

	public IStrategyProvidersFilterSettings CurrentSettings
	{
		get => _currentSettings;
		private set
		{
			ThreadAssert.IsMain();

			_currentSettings = value;
		}
	}

	public event Action? SettingsChanged;
	public event Action? SortingChanged;

	public void ApplySettings(IStrategyProvidersFilterSettings settings)
	{
		ThreadAssert.IsMain();
		settings.NotNull();
		// An incoming value equal to the current one leaves CurrentSettings unchanged and raises
		// no event.
		if (settings.Equals(CurrentSettings)) return;

		CurrentSettings = settings;
		SettingsChanged.Raise();
	}

	public void ApplySorting(IStrategyProvidersFilterSettings settings)
	{
		ThreadAssert.IsMain();
		if (settings.Equals(CurrentSettings)) return;

		CurrentSettings = settings;
		SortingChanged.Raise();
	}

	private void CleanSettings()
	{
		// The defaults set every filter to All, the ROI period to thirty days, sorting to
		// YellowBubbleScoreFuturePerformance, and the text to empty.
		_currentSettings = new ImmutableStrategyProvidersFilterSettings(
			StrategyProviderAccountType.All, StrategyAge.All, StrategyRoi.All, StrategyRoiPeriod.ThirtyDays,
			StrategyFollowersAmount.All,
			StrategyFundsInManagement.All,
			StrategyProvidersSortingType.YellowBubbleScoreFuturePerformance,
			string.Empty,
			10m,
			10m,
			30m);
	}

	public void Dispose() => _cIdMainConnectionStatusProvider.SignedOut -= CleanSettings;
}
