using System;
using Core.Mapper.Configuration;
using Core.Tools.Extensions;
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class SparkChartSettingsMemento : IRootMemento, IStorableMemento
    {
        public SparkChartPeriod SparkChartPeriod { get; set; }

        /// <summary>Raised by a storage that changed the period: each reader has a storage of its own, all on this memento.</summary>
        public event Action SparkChartPeriodChanged;

        public void RaiseSparkChartPeriodChanged() => SparkChartPeriodChanged.Raise();
    }

    public class SparkChartSettingsMementoMap : ClassMap<SparkChartSettingsMemento>
    {
        public SparkChartSettingsMementoMap()
        {
            MapIntEnum(nameof(SparkChartSettingsMemento.SparkChartPeriod), m => m.SparkChartPeriod, (m, value) => m.SparkChartPeriod = value);
        }
    }
}
