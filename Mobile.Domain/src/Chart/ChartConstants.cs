/*
 * Shared static values for chart rendering and editing of drawings: colors, bar width bounds, tap
 * distances, aura widths, line style ranges and limits on how many drawings and indicators a chart
 * holds.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.System;

namespace Mobile.Domain.Chart;

public static class ChartConstants
{
	public static readonly TimeSpan DoubleClickTimeOut = NumberToTimeSpanExtensions.Second(1);

	/// <summary>
	/// Fully opaque, with red, green and blue all equal at 127.
	/// </summary>
	public static readonly Argb LockedArgb = Argb.From(byte.MaxValue, (byte)127, (byte)127, (byte)127);

	/// <summary>
	/// Same color as LockedArgb but with alpha 77 of 255, about 30% opacity; the same 77 as
	/// DrawingLineAuraAlpha.
	/// </summary>
	public static readonly Argb LockedAuraArgb = LockedArgb.WithAlpha(77);

	public static readonly Argb DefaultDrawingArgb = Argb.From(byte.MaxValue, (byte)170, (byte)137, (byte)198);

	public static Argb ReadyToCreateProtectionArgb { get; } = Argb.From(byte.MaxValue, (byte)120, (byte)144, (byte)156);

	public const double DefaultDistanceFromTradeToProtectionInDiu = 40.0;

	public const double AuraWidthInDiu = 10.0;

	/// <summary>
	/// Together with MaximumBarWidth, bounds bar width to the range 3 to 300.
	/// </summary>
	public const int MinimumBarWidth = 3;

	public const int MaximumBarWidth = 300;

	/// <summary>
	/// Fraction of the main panel height given to tick volume, so a 500-unit panel yields 100
	/// units.
	/// </summary>
	public const double TickVolumePartFromMainPanelHeight = 0.2;

	public const double TrendBarsVerticalOffsetPercentage = 0.05;

	/// <summary>
	/// Dash runs from 0 to 5 and width from 1 to 5; LineParameters.Default, with width 1 and dash
	/// 0, sits inside both ranges.
	/// </summary>
	public const int MinLineDash = 0;

	public const int MaxLineDash = 5;

	public const int MinLineWidth = 1;

	public const int MaxLineWidth = 5;

	public const int DefaultStepSize = 1;

	/// <summary>
	/// Caps on a single chart: 30 drawings and 15 indicators, with non-overlay indicators also
	/// capped at 15.
	/// </summary>
	public const int MaxDrawingsCount = 30;

	public const int MaxIndicatorsCount = 15;

	public const int MaxNonOverlayIndicatorsCount = 15;

	public const int BoundsOffset = 21;

	public const double LinesTapDistanceInDiu = 20.0;

	public const double DotsTapDistanceInDiu = 20.0;

	public const int DrawingAuraWidthInDiu = 21;

	public const int LockedDrawingAuraWidthInDiu = 12;

	public const double DuplicatedDrawingOffsetInDiu = 30.0;

	public const double DistanceForDuplicatePriceAlertInDiu = 20.0;

	public const byte DrawingLineAuraAlpha = 77;

	public const int Drawing60PercentMaximumOpacity = 60;

	public const int DrawingMaximumOpacity = 100;
}
