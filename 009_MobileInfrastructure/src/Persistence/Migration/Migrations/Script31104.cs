using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31104
    {
        [UsedImplicitly]
        public static void ExtractMobileChartFramePeriodMemento(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceStorage))
            {
                return;
            }

            // Keeps a stored value when present. Otherwise writes the same defaults as
            // Script31003, with TimeFrame Minute stored as int.
            var mobileChartFramePeriodMemento =
                chartSettingsServiceStorage["ChartSettingsServiceMemento"] ??
                new DynamicVariantType
                {
                    {"TimeFrame", (int)TimeFrame.Minute},
                    {"TickBarVolume", 1},
                    {"ChartFramePeriodType", 0},
                    {"RenkoHeight", 1},
                    {"RangeHeight", 1}
                };
            
            // Writing back an existing value leaves it unchanged, so a second run has no further
            // effect.
            chartSettingsServiceStorage["ChartSettingsServiceMemento"] = mobileChartFramePeriodMemento;
        }
    }
}
