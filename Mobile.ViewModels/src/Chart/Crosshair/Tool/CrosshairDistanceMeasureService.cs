/*
 * Holds the distance between two crosshairs as display strings: the absolute price difference,
 * formatted by the given formatter, and the absolute difference of the two bar indices. Updated
 * fires only after both strings have been replaced.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    [Export(InstanceKind.Transient, "Chart", typeof(ICrosshairDistanceMeasureService))]
    public class CrosshairDistanceMeasureService : ICrosshairDistanceMeasureService
    {
        public string PriceDistance { get; private set; }
        public string DateTimeIndexDistance { get; private set; }

        public void UpdateIfNeeded(double? priceStart, double? priceEnd, int? dateTimeStartIndex, int? dateTimeEndIndex, IPriceDistanceFormatter formatter)
        {
            // Any missing value or a null formatter leaves both strings unchanged and raises
            // nothing.
            if (!priceStart.HasValue || !priceEnd.HasValue || !dateTimeStartIndex.HasValue || !dateTimeEndIndex.HasValue || formatter == null)
                return;

            PriceDistance = formatter.Format(Math.Abs(priceStart.Value - priceEnd.Value));
            // Indices 5 and 12 give "7" in either order.
            DateTimeIndexDistance = Math.Abs(dateTimeStartIndex.Value - dateTimeEndIndex.Value).ToString();

            Updated.Raise();
        }

        public event Action Updated;
    }
}
