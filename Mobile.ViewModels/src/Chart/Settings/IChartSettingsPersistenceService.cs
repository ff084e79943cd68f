/*
 * Persisted chart settings: the option bit set, the indicator list, the plot type and the magnet
 * type, each paired with an update event.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Chart.Settings
{
    public interface IChartSettingsPersistenceService
    {
        ChartOption Options { get; set; }

        IList<IndicatorSettingsMemento> Indicators { get; }

        ChartPlotType ChartPlotType { get; set; }

        MagnetType MagnetType { get; set; }

        event Action ChartPlotTypeUpdated;
        event Action OptionsUpdated;
        event Action IndicatorsUpdated;
        event Action MagnetTypeUpdated;
    }
}
