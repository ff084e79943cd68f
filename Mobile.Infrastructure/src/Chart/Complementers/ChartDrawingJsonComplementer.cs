/*
 * Complementer with Order 3: ensures the chart has a drawings list, even an empty one, and gives a
 * new GUID string as DrawingId to every drawing whose Data has no id.
 */
using System.Collections.Generic;
using Core.Tools.Guid;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart.Complementers
{
    public class ChartDrawingJsonComplementer : IChartJsonComplementer
    {
        private readonly IGuidService _guidService;

        public ChartDrawingJsonComplementer(IGuidService guidService)
        {
            _guidService = guidService;
        }

        public int Order => 3;

        public void Complement(ChartJson chartJson)
        {
            if (chartJson.Drawings == null)
            {
                chartJson.Drawings = new List<DrawingBaseJson>();
            }

            foreach (var drawingBaseJson in chartJson.Drawings)
            {
                // Drawings with null Data are skipped, and ids that already exist are kept, so
                // running this again changes nothing.
                if (drawingBaseJson.Data != null && string.IsNullOrEmpty(drawingBaseJson.Data.DrawingId))
                {
                    drawingBaseJson.Data.DrawingId = _guidService.CreateNewGuidString();
                }
            }
        }
    }
}
