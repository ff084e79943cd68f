/*
 * Bit-flag helpers and display names for chart options, with the flag test and the conditional add
 * repeated for the separate domain option type.
 */
using System;
using Mobile.Domain.Chart;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class ChartOptionExtensions
	{
		/// <summary>
		/// True when chartOption shares any bit with flag; a multi-bit flag needs only one matching
		/// bit, not all of them.
		/// </summary>
		public static bool HasBitFlag(this ChartOption chartOption, ChartOption flag)
		{
			return (chartOption & flag) != ChartOption.None;
		}
		
		/// <summary>
		/// Only the two listed single options have names; None, any combination and any other value
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		public static string ToDisplayName(this ChartOption chartOption)
		{
			return chartOption switch
			{
				ChartOption.ManualDrawing => MobileStrings.ManualDrawing,
				ChartOption.AlertSoundVibro => MobileStrings.AlertsSettingsTabView_Vibration,
				_ => throw new ArgumentOutOfRangeException(nameof(chartOption), chartOption, null)
			};
		}

		/// <summary>
		/// OR-ing in a flag that is already present leaves the value unchanged, so repeated calls
		/// are harmless.
		/// </summary>
		public static ChartOption AddFlagIfNeeded(this ChartOption chartOptions, ChartOption flag, bool shouldAddFlag)
		{
			if (!shouldAddFlag)
			{
				return chartOptions;
			}

			return chartOptions | flag;
		}

		// The same two for the domain's option set (the chart settings service stores that one).
		public static bool HasBitFlag(this Mobile.Domain.Chart.ChartOption chartOption, Mobile.Domain.Chart.ChartOption flag)
		{
			return (chartOption & flag) != 0;
		}

		public static Mobile.Domain.Chart.ChartOption AddFlagIfNeeded(this Mobile.Domain.Chart.ChartOption chartOptions,
			Mobile.Domain.Chart.ChartOption flag, bool shouldAddFlag)
		{
			return shouldAddFlag ? chartOptions | flag : chartOptions;
		}
	}
}
