/*
 * Makes a deep copy of a chart description by a JSON round trip, then gives the copy fresh
 * identifiers so it shares none of the source's panel, drawing, indicator or area ids. Panels are
 * renamed first, and each old panel id is used to repoint the indicators and drawings placed on
 * it. Drawings and indicators then get their own ids, and every indicator gets the single chart id
 * made at the start.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Guid;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.JsonSerialization;
using System.Linq;

namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// Сервис клонирования графика на основе JSON
    /// </summary>
    [Export(InstanceKind.Default, typeof(IChartJsonCloneService))]
    public class ChartJsonCloneService : IChartJsonCloneService
    {
        /// <summary>
        /// Сервис работы с идентификаторами
        /// </summary>
        private readonly IGuidService _guidService;

        /// <summary>
        /// Сервие работы с форматом json
        /// </summary>
        private readonly IJsonSerializationService _jsonSerializationService;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="guidService">Сервис работы с идентификаторами</param>
        /// <param name="jsonSerializationService">Сервие работы с форматом json</param>
        public ChartJsonCloneService(IGuidService guidService, IJsonSerializationService jsonSerializationService)
        {
            _guidService = guidService;
            _jsonSerializationService = jsonSerializationService;
        }

        /// <inheritdoc />
        public (ChartJson newChartJson, string oldChartId) Clone(ChartJson chartJson)
        {
            // Made once and written into every indicator, so all of them point at the same chart;
            // it is also returned as the tuple's second element.
            var chartId = _guidService.CreateNewGuidString();

            // Serializing and reading back yields objects detached from the input, so the edits
            // below never touch the caller's chart.
            var clonedChartJson = _jsonSerializationService.Deserialize<ChartJson>(
                _jsonSerializationService.Serialize(chartJson));

            foreach (var panel in clonedChartJson.ChartPanels.NotNull())
            {
                // The old id is kept to find the items that sit on this panel. For example, panel
                // "A" becomes "B", and every indicator or drawing with PanelId "A" is moved to
                // "B".
                var oldPanelId = panel.PanelId;
                panel.PanelId = _guidService.CreateNewGuidString();

                foreach (var indicator in clonedChartJson.Indicators.NotNull().Where(i => i.Data.NotNull().PanelId == oldPanelId))
                {
                    indicator.Data.NotNull().PanelId = panel.PanelId;
                }

                foreach (var drawing in clonedChartJson.Drawings.NotNull().Where(d => d.Data.NotNull().PanelId == oldPanelId))
                {
                    drawing.Data.NotNull().PanelId = panel.PanelId;
                }
            }

            foreach (var drawing in clonedChartJson.Drawings.NotNull())
            {
                drawing.Data.NotNull().DrawingId = _guidService.CreateNewGuidString();
            }

            foreach (var indicator in clonedChartJson.Indicators.NotNull())
            {
                indicator.Data.NotNull().ChartId = chartId;
                indicator.Data.NotNull().IndicatorId = _guidService.CreateNewGuidString();
                // A blank area id stays blank. Each non-blank one gets its own new value, so
                // indicators that shared an area no longer share it.
                if (!string.IsNullOrWhiteSpace(indicator.Data.NotNull().AreaId))
                {
                    indicator.Data.NotNull().AreaId = _guidService.CreateNewGuidString();
                }
            }

            return (clonedChartJson, chartId);
        }
    }
}
