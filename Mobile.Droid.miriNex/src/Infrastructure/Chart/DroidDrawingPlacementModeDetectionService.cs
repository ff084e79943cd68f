/*
 * Android variant of the drawing placement mode detection. It reuses the base logic with the chart
 * settings persistence service and always reports that manual placement from the drawings screen
 * is not possible.
 */
using Mobile.Domain.Chart.Settings;
using Mobile.Infrastructure.Chart;

namespace Mobile.Droid.miriNex.Infrastructure.Chart
{
    public class DroidDrawingPlacementModeDetectionService : DrawingPlacementModeDetectionServiceBase
    {
        public DroidDrawingPlacementModeDetectionService(IChartSettingsPersistenceService chartSettingsPersistenceService)
            : base(chartSettingsPersistenceService)
        {
        }

        protected override bool CanManuallyPlaceFromDrawingsScreen() => false;
    }
}
