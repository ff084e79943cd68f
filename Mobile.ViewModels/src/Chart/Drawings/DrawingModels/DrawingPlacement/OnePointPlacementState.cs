/*
 * Placement steps for a one-point drawing: place point A, then finished.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement {

    public enum OnePointPlacementState {
        PlacePointA = 0,
        Finished = 1
    }
}
