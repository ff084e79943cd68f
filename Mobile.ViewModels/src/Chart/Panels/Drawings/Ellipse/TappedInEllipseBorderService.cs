/*
 * Decides whether a touch lands on the outline of an ellipse drawing centred at O, whose semi-axes
 * are A's horizontal and vertical distances from O. The touch counts only when it falls in the
 * ring between a smaller and a larger copy of that ellipse, each offset by the same pixel margin.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Ellipse
{
  [Export(InstanceKind.Singleton, "Chart", typeof(ITappedInEllipseBorderService))]
  public class TappedInEllipseBorderService : ITappedInEllipseBorderService
  {
    public bool IsTapped(PixelCoordinates touchCoordinates, PixelCoordinates aPixelCoordinates,
      PixelCoordinates oPixelCoordinates)
    {
      var minPixels = 20d.ToPixels();
      var (xAxisLength, yAxisLength) = GetAxes(aPixelCoordinates, oPixelCoordinates);

      // Example: O=(0,0), A=(100,50) and a 20-pixel margin give inner axes 80 and 30 and outer
      // axes 120 and 70. Touch (100,0) scores 1.5625 against the inner ellipse and about 0.69
      // against the outer, so it is tapped.
      var isInsideOfInternalSmallEllipse =
        IsTappedPointOutsideOfInternalSmallEllipse(touchCoordinates, oPixelCoordinates, xAxisLength - minPixels,
          yAxisLength - minPixels);
      var isInsideOfExternalBigEllipse =
        IsTappedPointInsideOfExternalBigEllipse(touchCoordinates, oPixelCoordinates, xAxisLength + minPixels,
          yAxisLength + minPixels);

      return isInsideOfInternalSmallEllipse && isInsideOfExternalBigEllipse;
    }

    private static bool IsTappedPointInsideOfExternalBigEllipse(PixelCoordinates touchCoordinates,
      PixelCoordinates oPixelCoordinates, double xAxisLength, double yAxisLength)
    {
      // Ellipse equation: dx²/a² + dy²/b² is below 1 strictly inside the ellipse and above 1
      // strictly outside it.
      return Math.Pow(touchCoordinates.X - oPixelCoordinates.X, 2) / Math.Pow(xAxisLength, 2) +
             Math.Pow(touchCoordinates.Y - oPixelCoordinates.Y, 2) / Math.Pow(yAxisLength, 2) < 1;
    }

    private static bool IsTappedPointOutsideOfInternalSmallEllipse(PixelCoordinates touchCoordinates,
      PixelCoordinates oPixelCoordinates, double xAxisLength, double yAxisLength)
    {
      return Math.Pow(touchCoordinates.X - oPixelCoordinates.X, 2) / Math.Pow(xAxisLength, 2) +
             Math.Pow(touchCoordinates.Y - oPixelCoordinates.Y, 2) / Math.Pow(yAxisLength, 2) > 1;
    }

    private static (double xAxisLength, double yAxisLength) GetAxes(PixelCoordinates aPixelCoordinates,
      PixelCoordinates oPixelCoordinates)
    {
      return (Math.Abs(aPixelCoordinates.X - oPixelCoordinates.X), Math.Abs(aPixelCoordinates.Y - oPixelCoordinates.Y));
    }
  }
}
