/*
 * From the pivot line shape and a percentage, computes the two end pixel coordinates of a fan
 * line, with separate methods for price levels and time levels.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan {

    public interface IFibonacciFanLevelCoordinatesCalculator {
        (PixelCoordinates, PixelCoordinates) CalculateForPriceLevel(ILineShape pivotLineShape, double percentage);
        (PixelCoordinates, PixelCoordinates) CalculateForTimeLevel(ILineShape pivotLineShape, double percentage);
    }
}
