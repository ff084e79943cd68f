using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class SparkChartSettingsMemento : IRootMemento, IStorableMemento
    {
        public SparkChartPeriod SparkChartPeriod { get; set; }
    }

    public class SparkChartSettingsMementoMap : ClassMap<SparkChartSettingsMemento>
    {
        public SparkChartSettingsMementoMap()
        {
            MapIntEnum(nameof(SparkChartSettingsMemento.SparkChartPeriod), m => m.SparkChartPeriod, (m, value) => m.SparkChartPeriod = value);
        }
    }
}
