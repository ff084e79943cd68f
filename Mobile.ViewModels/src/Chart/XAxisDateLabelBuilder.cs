/*
 * Builds x-axis date labels that show only the parts of a date that differ from the previous
 * label. With no previous label the full date and UTC offset are shown. Otherwise a new day adds
 * day and month, and a new year adds the year. The time is added unless the label starts a new
 * year or a new day at midnight. The static overload returns a plain date without time.
 */
using System;
using System.Text;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Отрисовывает дату для горизонтальной оси графика
    /// </summary>
    public class XAxisDateLabelBuilder
    {
        public string FormatDate(DateTime currentDate, DateTime? prevDate, TimeSpan userTimeOffset)
        {
            if (prevDate == null)
            {
                return currentDate.ToString("dd MMM yyyy, UTC" + userTimeOffset.GetFormattedOffset());
            }

            var stringBuilder = new StringBuilder();
            bool isNewYear = false;
            bool isNewDay = false;
            bool showTime = true;

            if (currentDate.Year != prevDate.Value.Year)
            {
                isNewYear = true;
            }

            // Day and month are compared without the year, and the next line folds year changes
            // in, so 5 Mar 2023 followed by 5 Mar 2024 still counts as a new day.
            if (currentDate.Day != prevDate.Value.Day || currentDate.Month != prevDate.Value.Month)
            {
                isNewDay = true;
            }

            isNewDay |= isNewYear;

            if (isNewDay)
            {
                stringBuilder.Append(currentDate.ToString("dd"));
                stringBuilder.Append(' ');
                stringBuilder.Append(currentDate.ToString("MMM"));
            }

            if (isNewYear)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append(currentDate.Year);
            }

            if (isNewDay && isNewYear)
            {
                showTime = false;
            }

            // Examples, with month names in the current culture: after 4 Mar 10:00, 5 Mar 00:00
            // gives "05 Mar" and 5 Mar 09:30 gives "05 Mar 09:30". After 5 Mar 09:30, 5 Mar 11:00
            // gives "11:00". After 31 Dec 2023, 1 Jan 2024 06:00 gives "01 Jan 2024".
            if (isNewDay && currentDate.Hour == 0 && currentDate.Minute == 0)
            {
                showTime = false;
            }

            if (!showTime)
            {
                return stringBuilder.ToString();
            }

            if (stringBuilder.Length > 0)
            {
                stringBuilder.Append(' ');
            }

            stringBuilder.Append(currentDate.ToString("HH:mm"));
            return stringBuilder.ToString();
        }

        public static string FormatDate(DateTime currentDate)
        {
            return currentDate.ToString("dd MMM yyyy");
        }
    }
}
