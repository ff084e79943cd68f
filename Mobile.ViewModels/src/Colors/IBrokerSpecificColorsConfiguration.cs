/*
 * Broker colors as Argb values: tick volume for the dark and light themes, up and down bars, the
 * dots and line chart strokes, a main color and three accents.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Colors
{
	public interface IBrokerSpecificColorsConfiguration
	{
		Argb TickVolumeDarkTheme { get; }
		Argb TickVolumeLightTheme { get; }
		Argb UpBar { get; }
		Argb DownBar { get; }
		Argb DotsChartStroke { get; }
		Argb LineChartStroke { get; }
		Argb MainArgb { get; }
		Argb PositiveAccent { get; }
		Argb NegativeAccent { get; }
		Argb TextAccent { get; }
	}
}
