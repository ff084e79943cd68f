/*
 * Complementer with Order 1: ensures the chart has a panel list that contains a main panel. If no
 * panel has IsMainChartPanel set to true, it appends one with a new GUID id, Order 1 and mobile
 * size 1. A list that already has a main panel is not touched.
 */
using System.Collections.Generic;
using Core.Tools.Guid;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart.Complementers
{
    public class MainChartPanelComplementer : IChartJsonComplementer
    {
        private readonly IGuidService _guidService;

        public MainChartPanelComplementer(IGuidService guidService)
        {
            _guidService = guidService;
        }

        public int Order => 1;

        public void Complement(ChartJson chartJson)
        {
            var mainPanelHeight = 1;
            
            chartJson.ChartPanels ??= new List<ChartPanelJson>();

            foreach (var chartPanel in chartJson.ChartPanels)
            {
                // The comparison with true treats a null flag as not main.
                if (chartPanel.IsMainChartPanel == true)
                {
                    return;
                }
            }

            // The new panel is added after any existing panels; their Order values are not
            // changed.
            chartJson.ChartPanels.Add(new ChartPanelJson
            {
                PanelId = _guidService.CreateNewGuidString(),
                Order = 1,
                IsMainChartPanel = true,
                Mobile = new ChartPanelMobileJson
                {
                    Size = mainPanelHeight
                }
            });
        }
    }
}
