/*
 * Placement steps for a two-point drawing: points A and B in order, then finished.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement {

    public enum TwoPointsPlacementState {
        PlacePointA = 0,
        PlacePointB = 1,
        Finished = 2
    }
}
