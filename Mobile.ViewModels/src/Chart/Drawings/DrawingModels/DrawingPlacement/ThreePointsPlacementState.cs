/*
 * Placement steps for a three-point drawing: points A, B and C in order, then finished.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement {

    public enum ThreePointsPlacementState {
        PlacePointA = 0,
        PlacePointB = 1,
        PlacePointC = 2,
        Finished = 3
    }
}
