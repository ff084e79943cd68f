/*
 * Stores a frame-period memento inside ChartSettingsServiceMemento. It takes the chart's current
 * TimeFrame and fixed defaults for the other period fields. Script31104 later reads this nested
 * value.
 */
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31003
    {
        [UsedImplicitly]
        public static void UpdateChartSettingsServiceMemento(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceStorage))
            {
                return;
            }

            var timeFrameValue = chartSettingsServiceStorage["TimeFrame"];
            // A missing TimeFrame falls back to Minute (one minute).
            TimeFrame timeFrame = timeFrameValue == null ?
                TimeFrame.Minute :
                (TimeFrame)timeFrameValue;
            
            // Written unconditionally, replacing any nested MobileChartFramePeriodMemento.
            // TimeFrame is stored as its int value, so a stored Minute becomes
            // (int)TimeFrame.Minute. TickBarVolume, RenkoHeight and RangeHeight start at 1, and
            // ChartFramePeriodType starts at 0.
            chartSettingsServiceStorage["MobileChartFramePeriodMemento"] = new DynamicVariantType
            {
                {"TimeFrame", (int)timeFrame},
                {"TickBarVolume", 1},
                {"ChartFramePeriodType", 0},
                {"RenkoHeight", 1},
                {"RangeHeight", 1}
            };
        }
    }
}
