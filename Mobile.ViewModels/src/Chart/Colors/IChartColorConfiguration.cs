/*
 * Defines each color the chart draws with as an Argb value, one read-only property per element:
 * panels, grid, axes, crosshair, area and line strokes, bid and ask tick styles, bar fills and the
 * connection status panel. IColorConfigurationProvider returns one configuration per theme, so
 * switching theme swaps the whole set instead of changing single colors.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartColorConfiguration
    {
        Argb ToolsPanelBackground { get; }

        Argb Background { get; }

        Argb GridStroke { get; }

        Argb AxisSeparator { get; }

        Argb AxisLabelForeground { get; }

        Argb PeriodSeparatorsStroke { get; }

        Argb PanelTitleForeground { get; }

        Argb TickVolume { get; }

        Argb CrosshairMeasureStroke { get; }

        Argb CrosshairPrimeStroke { get; }

        Argb ToolsPanelTint { get; }

        #region Area and Line Chart Colors

        /// <summary>
        /// Some properties carry an Argb suffix and others do not, yet all return Argb.
        /// </summary>
        Argb AreaStrokeArgb { get; }
        Argb LineChartStroke { get; }

        Argb DotsChartStroke { get; }

        /// <summary>
        /// Tick T1 colors come in bid and ask pairs for each plot style: dots, candles and bars,
        /// lines, and area gradients.
        /// </summary>
        Argb TickT1DotsBidChartStroke { get; }

        Argb TickT1DotsAskChartStroke { get; }

        Argb TickT1CandlesAndBarsBidChartStroke { get; }

        Argb TickT1CandlesAndBarsAskChartStroke { get; }

        Argb TickT1LinesBidChartStroke { get; }

        Argb TickT1LinesAskChartStroke { get; }

        /// <summary>
        /// Area fills are gradients, so each side has a start and a stop color.
        /// </summary>
        Argb TickT1BidAreaGradientStartArgb { get; }

        Argb TickT1BidAreaGradientStopArgb { get; }

        Argb TickT1AskAreaGradientStartArgb { get; }

        Argb TickT1AskAreaGradientStopArgb { get; }

        #endregion

        #region Bar Colors

        /// <summary>
        /// Up and down fills are kept apart for standard bars and for Heikin Ashi bars.
        /// </summary>
        Argb UpBarFillStandard { get; }

        Argb DownBarFillStandard { get; }

        Argb UpBarFillHeikinAshi { get; }

        Argb DownBarFillHeikinAshi { get; }

        /// <summary>
        /// Start and stop pair for the area gradient outside the tick T1 styles.
        /// </summary>
        Argb AreaGradientStartArgb { get; }

        Argb AreaGradientStopArgb { get; }

        #endregion

        Argb ConnectionStatusPanelBackgroundArgb { get; }

        Argb ConnectionStatusPanelTextArgb { get; }

        Argb InvalidDataWarningTextArgb { get; }
    }
}
