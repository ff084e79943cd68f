/*
 * Holds a read-write spark chart period and raises a parameterless Changed event.
 */
using System;

using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence
{
    public interface ISparkChartSettingsStorage
    {
        event Action Changed;

        SparkChartPeriod SparkChartPeriod { get; set; }
    }
}
