/*
 * Supplies the light chart palette in the same shape as the dark one: fixed colours come from
 * property initialisers, while brokered colours are forwarded on each read to the injected
 * IBrokerSpecificColorsConfiguration. Almost every key matches a dark-palette key, so consumers
 * use the same names in either theme; ToolsPanelTint is the exception. Bid and ask strokes and the
 * tick-area gradients are derived from the two broker accents exactly as in the dark palette.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Attributes;
using Core.Tools.Extensions;
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// Light palette; colour keys mirror the dark palette so either can serve
    /// IChartColorConfiguration.
    /// </summary>
    [Export(InstanceKind.Stateless, typeof(IChartLightThemeConfiguration))]
    public sealed class ChartLightThemeConfiguration : IChartLightThemeConfiguration
    {
        /// <summary>
        /// Only source of the brokered colours in this palette; none of its values is cached here.
        /// </summary>
        readonly Mobile.ViewModels.Colors.IBrokerSpecificColorsConfiguration _brokerSpecificColors;

        /// <summary>
        /// Stores the dependency only; no broker colour is read until a property is accessed.
        /// </summary>
        public ChartLightThemeConfiguration(Mobile.ViewModels.Colors.IBrokerSpecificColorsConfiguration brokerSpecificColors)
        {
            _brokerSpecificColors = brokerSpecificColors;
        }

        /// <summary>
        /// Near-white at 245 per channel, just below the pure white background.
        /// </summary>
        [ColorKey("Chart_ToolsPanelBackground")]
        public Argb ToolsPanelBackground { get; } = Argb.From(255, 245, 245, 245);
        
        /// <summary>
        /// The key differs from the dark palette's Chart_ToolsPanelTint, so the two tints are
        /// looked up under different names.
        /// </summary>
        [ColorKey("Chart_LightChartToolsPanelTint")]
        public Argb ToolsPanelTint { get; } = Argb.From(255, 124, 124, 124);
		
		[ColorKey("Chart_Background")]
		public Argb Background { get; } = Argb.From(255, 255, 255, 255);

		[ColorKey("Chart_GridStroke")]
		public Argb GridStroke { get; } = Argb.From(255, 235, 235, 235);

		/// <summary>
		/// Fully opaque mid grey, whereas the dark palette uses partly transparent white for the
		/// separator.
		/// </summary>
		[ColorKey("Chart_AxisSeparator")]
		public Argb AxisSeparator { get; } = Argb.From(255, 117, 117, 117);

        [ColorKey("Chart_AxisLabelForeground")]
		public Argb AxisLabelForeground { get; } = Argb.From(255, 0, 0, 0);

		[ColorKey("Chart_PeriodSeparatorsStroke")]
		public Argb PeriodSeparatorsStroke { get; } = Argb.From(255, 203, 203, 203);

		[ColorKey("Chart_PanelTitleForeground")]
		public Argb PanelTitleForeground { get; } = Argb.From(255, 77, 77, 77);

		/// <summary>
		/// Measure stroke differs from the dark palette's; the prime stroke below is the same in
		/// both.
		/// </summary>
		[ColorKey("Chart_CrosshairMeasureStroke")]
		public Argb CrosshairMeasureStroke { get; } = Argb.From(255, 234, 32, 70);

		[ColorKey("Chart_CrosshairPrimeStroke")]
		public Argb CrosshairPrimeStroke { get; } = Argb.From(255, 70, 129, 212);

		[ColorKey("Chart_AreaStrokeArgb")]
		public Argb AreaStrokeArgb { get; } = Argb.From(255, 70, 174, 208); 

		/// <summary>
		/// Gradient RGB differs from the area stroke's, unlike in the dark palette.
		/// </summary>
		[ColorKey("Chart_AreaGradientStartArgb")]
		public Argb AreaGradientStartArgb { get; } = Argb.From(100, 84, 180, 211);

		/// <summary>
		/// The fixed area gradient fades from alpha 100 to 5, a wider range than the brokered tick
		/// gradients, which keep 127 to 25.
		/// </summary>
		[ColorKey("Chart_AreaGradientStopArgb")]
		public Argb AreaGradientStopArgb { get; } = Argb.From(5,  84, 180, 211);

		/// <summary>
		/// Alpha 30 black, the counterpart of the dark palette's alpha 30 white.
		/// </summary>
		[ColorKey("Chart_ConnectionStatusPanelBackgroundArgb")]
		public Argb ConnectionStatusPanelBackgroundArgb { get; } = Argb.From(30, 0, 0, 0);

		[ColorKey("Chart_ConnectionStatusPanelTextArgb")]
		public Argb ConnectionStatusPanelTextArgb { get; } = Argb.From(255, 137, 137, 137);

		/// <summary>
		/// Same grey as AxisSeparator, so the warning text matches the axis separator colour.
		/// </summary>
		[ColorKey("Chart_InvalidDataWarningTextArgb")]
		public Argb InvalidDataWarningTextArgb { get; } = Argb.From(255, 117, 117, 117);
		
		#region BrokerSpecificColors

		/// <summary>
		/// Line and dots strokes read the same broker members as in the dark palette, so they do
		/// not change with the theme.
		/// </summary>
		[ColorKey("Chart_LineStrokeArgb")]
		public Argb LineChartStroke => _brokerSpecificColors.LineChartStroke;

        [ColorKey("Chart_DotsChartStroke")]
        public Argb DotsChartStroke => _brokerSpecificColors.DotsChartStroke;

		/// <summary>
		/// Each bid stroke reads NegativeAccent and each ask stroke PositiveAccent; changing one
		/// accent recolours three chart types.
		/// </summary>
		[ColorKey("Chart_TickT1DotsBidChartStroke")]
		public Argb TickT1DotsBidChartStroke => _brokerSpecificColors.NegativeAccent;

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
		/// Same alpha steps, 127 to 25, as in the dark palette.
		/// </summary>
		[ColorKey("Chart_TickT1BidAreaGradientStartArgb")]
		public Argb TickT1BidAreaGradientStartArgb => _brokerSpecificColors.NegativeAccent.WithAlpha(127);

		/// <summary>
		/// Stop alpha 25 on an opaque accent leaves about a tenth of its opacity.
		/// </summary>
		[ColorKey("Chart_TickT1BidAreaGradientStopArgb")]
		public Argb TickT1BidAreaGradientStopArgb => _brokerSpecificColors.NegativeAccent.WithAlpha(25);

		/// <summary>
		/// Ask gradient mirrors the bid one, using PositiveAccent with the same alphas.
		/// </summary>
		[ColorKey("Chart_TickT1AskAreaGradientStartArgb")]
		public Argb TickT1AskAreaGradientStartArgb => _brokerSpecificColors.PositiveAccent.WithAlpha(127);

		[ColorKey("Chart_TickT1AskAreaGradientStopArgb")]
		public Argb TickT1AskAreaGradientStopArgb => _brokerSpecificColors.PositiveAccent.WithAlpha(25);

		/// <summary>
		/// Tick volume is the only brokered colour that has a separate light-theme value.
		/// </summary>
		[ColorKey("Chart_TickVolume")]
		public Argb TickVolume => _brokerSpecificColors.TickVolumeLightTheme;

		/// <summary>
		/// Standard bars use the broker's UpBar and DownBar, unchanged between themes.
		/// </summary>
		[ColorKey("Chart_UpBarStandard")]
		public Argb UpBarFillStandard => _brokerSpecificColors.UpBar;

		[ColorKey("Chart_DownBarStandard")]
		public Argb DownBarFillStandard => _brokerSpecificColors.DownBar;
		
		/// <summary>
		/// Constant despite being expression-bodied: Argb.From runs on each read with the same
		/// values as the dark palette.
		/// </summary>
		[ColorKey("Chart_UpBarHeikinAshi")]
		public Argb UpBarFillHeikinAshi => Argb.From(255, 73, 178, 238);

		[ColorKey("Chart_DownBarHeikinAshi")]
		public Argb DownBarFillHeikinAshi => Argb.From(255, 239, 0, 24);

		#endregion
    }
}
