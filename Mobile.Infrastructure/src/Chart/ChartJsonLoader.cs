/*
 * Reads chart JSON from local persistence and prepares it for use, or builds a default chart.
 * LoadChart reads by name, fills in missing settings sections only when a chart was found, then
 * passes the result to the complementer. LoadOrCreateLocalChart falls back to CreateNewChart when
 * loading gives null. A new chart gets general settings and chart options from the settings
 * initializer, one main panel and empty indicator and drawing lists.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Infrastructure.Chart.Complementers;
using Mobile.Infrastructure.Persistence;
using System;
using System.Threading.Tasks;


namespace Mobile.Infrastructure.Chart
{
    [ExportTo(typeof(IChartJsonLoader))]
    public sealed class ChartJsonLoader : IChartJsonLoader
    {
        private readonly IChartSettingsInitializer _chartSettingsInitializer;
        private readonly IChartsPersistenceService _chartsPersistenceService;
        private readonly IChartJsonComplementerService _chartJsonComplementerService;

        public ChartJsonLoader(IChartSettingsInitializer chartSettingsInitializer,
            IChartsPersistenceService chartsPersistenceService,
            IChartJsonComplementerService chartJsonComplementerService)
        {
            _chartSettingsInitializer = chartSettingsInitializer;
            _chartsPersistenceService = chartsPersistenceService;
            _chartJsonComplementerService = chartJsonComplementerService;
        }

        public async Task<ChartJson> LoadChart(string chartName, IPublicCancellationToken publicCancellationToken)
        {
            var loadedChart = await _chartsPersistenceService.LoadChart(chartName);
            // A null result means nothing is stored under this name; only a found chart gets its
            // missing JSON sections initialized.
            if (loadedChart != null)
            {
                await _chartSettingsInitializer.InitializeMissingJsonSections(loadedChart, publicCancellationToken);
            }

            _chartJsonComplementerService.Complement(loadedChart);

            return loadedChart;
        }

        public async Task<ChartJson> LoadOrCreateLocalChart(string chartName, IPublicCancellationToken publicCancellationToken)
        {
            var chart = await LoadChart(chartName, publicCancellationToken);
            // Null from LoadChart means nothing was stored, so a default chart is built; this
            // method does not save it.
            if (chart != null)
            {
                return chart;
            }

            return await CreateNewChart(publicCancellationToken);
        }

        public async Task<ChartJson> CreateNewChart(IPublicCancellationToken publicCancellationToken)
        {
            // The single panel is the main panel, with order 1 and mobile size 1.
            var chartPanelSize = 1;

            var chart = new ChartJson
            {
                GeneralSettings = _chartSettingsInitializer.CreateAndInitGeneralSettingsJson(),
                ChartOptions = await _chartSettingsInitializer.CreateAndInitChartOptionsJson(publicCancellationToken),
                ChartPanels = new()
                {
                    new()
                    {
                        // A new GUID string gives the main panel a unique id.
                        PanelId = Guid.NewGuid().ToString(),
                        Order = 1,
                        IsMainChartPanel = true,
                        Mobile = new() { Size = chartPanelSize },
                    },
                },
                Indicators = new(),
                Drawings = new(),
            };

            return chart;
        }
    }
}
