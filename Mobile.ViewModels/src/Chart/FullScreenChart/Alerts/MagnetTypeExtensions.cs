/*
 * Maps a magnet mode to its alert icon. Disabled and Weak each get their own icon. Every other
 * value, including any value not named here, falls through to the strong icon.
 */
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    public static class MagnetTypeExtensions
    {
        /// <summary>
        /// The chart-wide snapping modes count as a strong magnet.
        /// </summary>
        public static ChartAlertMessageIcon ToAlertIcon(this MagnetType magnetType)
        {
            switch (magnetType)
            {
                case MagnetType.Disabled:
                    return ChartAlertMessageIcon.MagnetDisabled;
                case MagnetType.Weak:
                    return ChartAlertMessageIcon.MagnetWeak;
                default:
                    return ChartAlertMessageIcon.MagnetStrong;
            }
        }
    }
}
