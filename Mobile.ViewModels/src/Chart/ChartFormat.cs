/*
 * Holds the single date-time pattern used for chart text.
 */
namespace Mobile.ViewModels.Chart
{
    public static class ChartFormat
    {
        /// <summary>
        /// Gives 24-hour hours and minutes, then day, month and four-digit year joined by dots.
        /// </summary>
        public const string FormatString = "HH:mm dd.MM.yyyy";
    }
}
