/*
 * Builds one fixed culture, a copy of the invariant culture with day-first dates, 24-hour times
 * with milliseconds and a space as the digit-group separator, and exposes it unchanged for the
 * life of the instance.
 */
using System.Globalization;
using Core.Container.Attributes;

namespace Core.Tools.Localization
{
    [Export(typeof(ICurrentCultureProvider))]
    public class CurrentCultureProvider : ICurrentCultureProvider
    {
        public CurrentCultureProvider()
        {
            // The clone is needed because InvariantCulture itself is read-only; only the copy can
            // be changed.
            var cultureInfo = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            cultureInfo.DateTimeFormat.FullDateTimePattern = "dd/MM/yyyy HH:mm:ss.fff";
            cultureInfo.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            cultureInfo.DateTimeFormat.ShortTimePattern = "HH:mm:ss.fff";
            cultureInfo.DateTimeFormat.LongDatePattern = "dd/MM/yyyy";
            cultureInfo.DateTimeFormat.LongTimePattern = "HH:mm:ss.fff";
            cultureInfo.NumberFormat.NumberGroupSeparator = " ";
            CurrentCulture = cultureInfo;
        }

        public CultureInfo CurrentCulture { get; }
    }
}
