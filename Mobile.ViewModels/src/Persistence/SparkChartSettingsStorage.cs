using System;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence
{
    /// <summary>
    /// Keeps the spark chart period in its memento; Changed is raised only on a real change. Each user gets a storage
    /// of its own (the registration makes one per dependency), so Changed is the memento's: a period picked in the
    /// settings reaches the spark charts.
    /// </summary>
    public class SparkChartSettingsStorage : ISparkChartSettingsStorage
    {
        private readonly SparkChartSettingsMemento _memento;

        public SparkChartSettingsStorage(SparkChartSettingsMemento memento)
        {
            _memento = memento;
        }

        public event Action Changed
        {
            add => _memento.SparkChartPeriodChanged += value;
            remove => _memento.SparkChartPeriodChanged -= value;
        }

        public SparkChartPeriod SparkChartPeriod
        {
            get => _memento.SparkChartPeriod;
            set
            {
                if (_memento.SparkChartPeriod == value)
                {
                    return;
                }

                _memento.SparkChartPeriod = value;
                _memento.RaiseSparkChartPeriodChanged();
            }
        }
    }
}
