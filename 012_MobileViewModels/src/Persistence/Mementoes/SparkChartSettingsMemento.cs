using Mobile.Domain.Persistence;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class SparkChartSettingsMemento : IRootMemento, IStorableMemento
    {
        public SparkChartPeriod SparkChartPeriod { get; set; }
    }
}
