/*
 * Complementer with Order 2: gives every chart panel with a null or empty PanelId a new GUID
 * string and keeps existing ids. A null panel list is left null.
 */
using Core.Tools.Guid;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart.Complementers
{
    public class ChartPanelsComplementer : IChartJsonComplementer
    {
        private readonly IGuidService _guidService;

        public ChartPanelsComplementer(IGuidService guidService)
        {
            _guidService = guidService;
        }

        public int Order => 2;
        
        public void Complement(ChartJson chartJson)
        {
            if (chartJson.ChartPanels == null)
            {
                return;
            }

            foreach (var chartPanel in chartJson.ChartPanels)
            {
                if (string.IsNullOrEmpty(chartPanel.PanelId))
                {
                    chartPanel.PanelId = _guidService.CreateNewGuidString();
                }
            }
        }
    }
}
