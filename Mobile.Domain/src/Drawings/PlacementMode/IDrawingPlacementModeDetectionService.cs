/*
 * Picks a placement mode from whether the drawing came from the chart sheet.
 */
namespace Mobile.Domain.Drawings.PlacementMode
{
    public interface IDrawingPlacementModeDetectionService
    {
        DrawingPlacementMode GetPlacementMode(bool addedFromChartSheet);
    }
}
