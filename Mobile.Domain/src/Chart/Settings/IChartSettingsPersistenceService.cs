/*
 * Persists chart options, magnet type and the last used workspace, each with its own update event,
 * plus a map from local chart keys to times.
 */
using Mobile.Domain.Drawings.Magnet;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Chart.Settings
{
    public interface IChartSettingsPersistenceService
    {
        ChartOption Options { get; set; }
        MagnetType MagnetType { get; set; }
        string LastUsedWorkspace { get; set; }
        Dictionary<string, DateTime> LocalCharts { get; }

        event Action OptionsUpdated;
        event Action MagnetTypeUpdated;
        event Action LastUsedWorkspaceUpdated;
    }
}
