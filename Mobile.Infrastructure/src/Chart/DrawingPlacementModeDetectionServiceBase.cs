/*
 * Chooses how a new drawing is placed. Manual is returned only when touch scrolling and zooming is
 * enabled in the chart options and either the drawing was added from the chart or the subclass
 * allows manual placement from the drawings screen. Any other case gives DraggableHandler.
 */
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Drawings.PlacementMode;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Infrastructure.Chart
{
    public abstract class DrawingPlacementModeDetectionServiceBase : IDrawingPlacementModeDetectionService
    {
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;

        protected DrawingPlacementModeDetectionServiceBase(IChartSettingsPersistenceService chartSettingsPersistenceService)
        {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
        }

        public DrawingPlacementMode GetPlacementMode(bool addedFromChart)
        {
            // Example: with addedFromChart false and CanManuallyPlaceFromDrawingsScreen false, the
            // result is DraggableHandler even when touch scrolling and zooming is on.
            if ((!addedFromChart && !CanManuallyPlaceFromDrawingsScreen()) ||
                !_chartSettingsPersistenceService.Options.HasBitFlag(Domain.Chart.ChartOption.EnableTouchScrollingAndZooming))
            {
                return DrawingPlacementMode.DraggableHandler;
            }

            return DrawingPlacementMode.Manual;
        }

        protected abstract bool CanManuallyPlaceFromDrawingsScreen();
    }
}
