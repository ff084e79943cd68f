using System;
using Core.Tools.Extensions;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence
{
    /// <summary>Keeps the spark chart period in its memento; Changed is raised only on a real change.</summary>
    public class SparkChartSettingsStorage : ISparkChartSettingsStorage
    {
        private readonly SparkChartSettingsMemento _memento;

        public SparkChartSettingsStorage(SparkChartSettingsMemento memento)
        {
            _memento = memento;
        }

        public event Action Changed;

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
                Changed.Raise();
            }
        }
    }
}
