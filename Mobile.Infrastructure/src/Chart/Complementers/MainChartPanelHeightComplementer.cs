/*
 * Complementer with Order 2: when the main panel is the only panel, it resets that panel's mobile
 * size to 1 and logs the start, the change and the end. A null panel list is skipped.
 */
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart.Complementers
{
    public class MainChartPanelHeightComplementer : IChartJsonComplementer
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainChartPanelHeightComplementer");
        
        public int Order => 2;

        public void Complement(ChartJson chartJson)
        {
            var mainPanelHeight = 1;
            _logger.Info("Start complement");
            if (chartJson.ChartPanels == null)
            {
                return;
            }

            // Single throws unless exactly one panel has IsMainChartPanel true. A lower-Order
            // complementer that adds a missing main panel makes the zero case succeed, but two
            // main panels still throw.
            var mainChartPanel = chartJson.ChartPanels.Single(x => x.IsMainChartPanel == true);
            // Only a lone main panel is forced to size 1; for example, a single main panel of size
            // 3 becomes 1, while a main panel with other panels keeps its size.
            if (chartJson.ChartPanels.Count == 1 && mainChartPanel.Mobile.NotNull().Size != mainPanelHeight)
            {
                mainChartPanel.Mobile.NotNull().Size = mainPanelHeight;
                _logger.Info("Apply complement");
            }
            _logger.Info("Finish complement");
        }
    }
}
