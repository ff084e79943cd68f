/*
 * Supplies the dark chart palette as read-only Argb properties, each tagged with a ColorKey
 * string. Fixed colours are set once by property initialisers. The broker-specific region instead
 * forwards to the injected IBrokerSpecificColorsConfiguration on every read, so those values
 * follow whatever that object returns at the time. Many bid and ask entries derive from just two
 * accents, and the tick-area gradients reuse those accents with a lowered alpha through WithAlpha.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Attributes;
using Core.Tools.Extensions;
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// Dark palette; fixed colours live here, brokered ones are read on every access.
    /// </summary>
    [Export(InstanceKind.Stateless, typeof(IChartDarkThemeConfiguration))]
    public sealed class ChartDarkThemeConfiguration : IChartDarkThemeConfiguration
    {
        /// <summary>
        /// Only source of the brokered colours; every expression-bodied property in the
        /// BrokerSpecificColors region except the two Heikin-Ashi ones reads through it.
        /// </summary>
        readonly Mobile.ViewModels.Colors.IBrokerSpecificColorsConfiguration _brokerSpecificColors;

        /// <summary>
        /// Stores the dependency without reading any colour, so no broker value is captured at
        /// construction time.
        /// </summary>
        public ChartDarkThemeConfiguration(Mobile.ViewModels.Colors.IBrokerSpecificColorsConfiguration brokerSpecificColors)
        {
            _brokerSpecificColors = brokerSpecificColors;
        }

        [ColorKey("Chart_ToolsPanelBackground")]
        public Argb ToolsPanelBackground { get; } = Argb.From(255, 41, 41, 41);

        /// <summary>
        /// Opaque black; the tools panel above uses 41 per channel, so the two areas differ.
        /// </summary>
        [ColorKey("Chart_Background")]
        public Argb Background { get; } = Argb.From(255, 0, 0, 0);

		/// <summary>
		/// Grid lines at 31 per channel sit only slightly above the black background.
		/// </summary>
		[ColorKey("Chart_GridStroke")]
		public Argb GridStroke { get; } = Argb.From(255, 31, 31, 31);

		/// <summary>
		/// Alpha 178 of 255, about 70 percent, so this white separator blends with whatever lies
		/// beneath it.
		/// </summary>
		[ColorKey("Chart_AxisSeparator")]
		public Argb AxisSeparator { get; } = Argb.From(178, 255, 255, 255);

        [ColorKey("Chart_AxisLabelForeground")]
		public Argb AxisLabelForeground { get; } = Argb.From(255, 255, 255, 255);

		[ColorKey("Chart_PeriodSeparatorsStroke")]
		public Argb PeriodSeparatorsStroke { get; } = Argb.From(255, 80, 80, 80);

		[ColorKey("Chart_PanelTitleForeground")]
		public Argb PanelTitleForeground { get; } = Argb.From(255, 255, 255, 255);

		/// <summary>
		/// The measure stroke differs from the light palette's, while the prime stroke below is
		/// identical in both palettes.
		/// </summary>
		[ColorKey("Chart_CrosshairMeasureStroke")]
		public Argb CrosshairMeasureStroke { get; } = Argb.From(255, 202, 74, 103);

		[ColorKey("Chart_CrosshairPrimeStroke")]
		public Argb CrosshairPrimeStroke { get; } = Argb.From(255, 70, 129, 212);

		[ColorKey("Chart_ToolsPanelTint")]
		public Argb ToolsPanelTint { get; } = Argb.From(255, 169, 169, 169);

		/// <summary>
		/// The area stroke and both gradient ends share one RGB and differ only in alpha: 255, 127,
		/// then 25.
		/// </summary>
		[ColorKey("Chart_AreaStrokeArgb")]
		public Argb AreaStrokeArgb { get; } = Argb.From(255, 25, 137, 174);

		[ColorKey("Chart_AreaGradientStartArgb")]
		public Argb AreaGradientStartArgb { get; } = Argb.From(127, 25, 137, 174);

        [ColorKey("Chart_AreaGradientStopArgb")]
		public Argb AreaGradientStopArgb { get; } = Argb.From(25, 25, 137, 174);

		/// <summary>
		/// Alpha 30 white over the black background gives a faint grey panel; the light palette
		/// uses alpha 30 black instead.
		/// </summary>
		[ColorKey("Chart_ConnectionStatusPanelBackgroundArgb")]
		public Argb ConnectionStatusPanelBackgroundArgb { get; } = Argb.From(30, 255, 255, 255);

		[ColorKey("Chart_ConnectionStatusPanelTextArgb")]
		public Argb ConnectionStatusPanelTextArgb { get; } = Argb.From(255, 178, 178, 178);

		[ColorKey("Chart_InvalidDataWarningTextArgb")]
		public Argb InvalidDataWarningTextArgb { get; } = Argb.From(255, 15, 255, 255);
		
		#region BrokerSpecificColors

		/// <summary>
		/// Ask series use the positive accent and bid series the negative accent throughout this
		/// region.
		/// </summary>
		[ColorKey("Chart_TickT1AreaAskPathChartStroke")]
		public Argb TickT1AreaAskPathChartStroke => _brokerSpecificColors.PositiveAccent;

		/// <summary>
		/// Reads the dark-specific tick volume member; the light palette reads
		/// TickVolumeLightTheme.
		/// </summary>
		[ColorKey("Chart_TickVolume")]
		public Argb TickVolume => _brokerSpecificColors.TickVolumeDarkTheme;

		/// <summary>
		/// Standard up and down bars read the same broker members as in the light palette, so they
		/// look the same in both themes.
		/// </summary>
		[ColorKey("Chart_UpBarStandard")]
		public Argb UpBarFillStandard => _brokerSpecificColors.UpBar;

		[ColorKey("Chart_DownBarStandard")]
		public Argb DownBarFillStandard => _brokerSpecificColors.DownBar;

		/// <summary>
		/// Heikin-Ashi bar colours are fixed, unlike standard bars, and match the light theme.
		/// </summary>
		[ColorKey("Chart_UpBarHeikinAshi")]
		public Argb UpBarFillHeikinAshi => Argb.From(255, 73, 178, 238);

		/// <summary>
		/// Although expression-bodied, the value is constant: Argb.From runs on each read with the
		/// same arguments.
		/// </summary>
		[ColorKey("Chart_DownBarHeikinAshi")]
		public Argb DownBarFillHeikinAshi => Argb.From(255, 239, 0, 24);
		
		/// <summary>
		/// The key string differs from the property name, so a search by one will not find the
		/// other.
		/// </summary>
		[ColorKey("Chart_LineStrokeArgb")]
		public Argb LineChartStroke => _brokerSpecificColors.LineChartStroke;

        [ColorKey("Chart_DotsChartStroke")]
        public Argb DotsChartStroke => _brokerSpecificColors.DotsChartStroke;
		
		/// <summary>
		/// Bid strokes for dots, candles-and-bars and lines all read NegativeAccent, so one broker
		/// value recolours all three.
		/// </summary>
		[ColorKey("Chart_TickT1DotsBidChartStroke")]
		public Argb TickT1DotsBidChartStroke => _brokerSpecificColors.NegativeAccent;

		/// <summary>
		/// Ask strokes for dots, candles-and-bars and lines likewise all read PositiveAccent.
		/// </summary>
		[ColorKey("Chart_TickT1DotsAskChartStroke")]
		public Argb TickT1DotsAskChartStroke => _brokerSpecificColors.PositiveAccent;

		[ColorKey("Chart_TickT1CandlesAndBarsBidChartStroke")]
		public Argb TickT1CandlesAndBarsBidChartStroke => _brokerSpecificColors.NegativeAccent;

		[ColorKey("Chart_TickT1CandlesAndBarsAskChartStroke")]
		public Argb TickT1CandlesAndBarsAskChartStroke => _brokerSpecificColors.PositiveAccent;

		[ColorKey("Chart_TickT1LinesBidChartStroke")]
		public Argb TickT1LinesBidChartStroke => _brokerSpecificColors.NegativeAccent;

		[ColorKey("Chart_TickT1LinesAskChartStroke")]
		public Argb TickT1LinesAskChartStroke => _brokerSpecificColors.PositiveAccent;
		
		/// <summary>
		/// Gradients fade the accent from alpha 127 to 25, the same steps as the fixed area
		/// gradient.
		/// </summary>
		[ColorKey("Chart_TickT1BidAreaGradientStartArgb")]
		public Argb TickT1BidAreaGradientStartArgb => _brokerSpecificColors.NegativeAccent.WithAlpha(127);

		/// <summary>
		/// With an opaque accent, start alpha 127 is about half opacity and stop alpha 25 about a
		/// tenth, matching the fixed area gradient's stop.
		/// </summary>
		[ColorKey("Chart_TickT1BidAreaGradientStopArgb")]
		public Argb TickT1BidAreaGradientStopArgb => _brokerSpecificColors.NegativeAccent.WithAlpha(25);

		/// <summary>
		/// Ask gradient mirrors the bid one above, using PositiveAccent with the same two alpha
		/// values.
		/// </summary>
		[ColorKey("Chart_TickT1AskAreaGradientStartArgb")]
		public Argb TickT1AskAreaGradientStartArgb => _brokerSpecificColors.PositiveAccent.WithAlpha(127);

		[ColorKey("Chart_TickT1AskAreaGradientStopArgb")]
		public Argb TickT1AskAreaGradientStopArgb => _brokerSpecificColors.PositiveAccent.WithAlpha(25);

		#endregion
    }
}
