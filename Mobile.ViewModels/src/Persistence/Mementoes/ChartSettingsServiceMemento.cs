using System;
using System.Collections.Generic;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>
    /// Chart settings of one user: chart options, magnet, last workspace and the local charts with
    /// their last change time.
    /// </summary>
    public class ChartSettingsServiceMemento
    {
        public ChartOption Options { get; set; }

        public MagnetType MagnetType { get; set; }

        public string LastUsedWorkspace { get; set; }

        public Dictionary<string, DateTime?> LocalCharts { get; set; } = new Dictionary<string, DateTime?>();
    }
}
