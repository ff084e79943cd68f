/*
 * Serializable settings of one indicator instance; LineStyles starts as an empty list, while
 * Parameters, InstanceId and TypeId stay null until assigned.
 */
using Mobile.Domain.Persistence;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Settings
{
    public class IndicatorSettingsMemento
    {
        public IndicatorSettingsMemento()
        {
            LineStyles = new List<LineStyleMemento>();
        }

        public ParameterValuesMemento Parameters { get; set; } = null!;

        public List<LineStyleMemento> LineStyles { get; set; }

        public string InstanceId { get; set; } = null!;

        public string TypeId { get; set; } = null!;
    }
}
