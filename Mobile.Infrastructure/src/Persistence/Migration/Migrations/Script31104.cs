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
                chartSettingsServiceStorage["MobileChartFramePeriodMemento"] as DynamicVariantType ??
                new DynamicVariantType
                {
                    {"TimeFrame", (int)TimeFrame.Minute},
                    {"TickBarVolume", 1},
                    {"ChartFramePeriodType", 0},
                    {"RenkoHeight", 1},
                    {"RangeHeight", 1}
                };
            
            // Extracted into a memento of its own, which Script31109 moves per Pellaro.
            storageCollection["MobileChartFramePeriodMemento"] = mobileChartFramePeriodMemento;
        }
    }
}
