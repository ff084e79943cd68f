/*
 * Decides whether a touch hits a rectangle drawing given by opposite corners A and C. A touch
 * counts when it lies near any edge within that edge's span, or near the centre point, using a
 * margin from 20d.ToPixels().
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
  [Export(InstanceKind.Singleton, "Chart", typeof(ITappedInRectangleBorderService))]
  public class TappedInRectangleBorderService : ITappedInRectangleBorderService
  {
    public bool IsTapped(PixelCoordinates touchCoordinates, PixelCoordinates aPixelCoordinates,
      PixelCoordinates cPixelCoordinates)
    {
      var a_X = aPixelCoordinates.X;
      var a_Y = aPixelCoordinates.Y;
      var c_X = cPixelCoordinates.X;
      var c_Y = cPixelCoordinates.Y;

      // Min and max put the corners in order, so A and C may be either pair of opposite corners.
      var topLeft_X = Math.Min(a_X, c_X);
      var topRight_X = Math.Max(a_X, c_X);
      var topLeft_Y = Math.Min(a_Y, c_Y);
      var bottomLeft_Y = Math.Max(a_Y, c_Y);

      // For the horizontal edges, X must lie between the left and right sides (no margin added)
      // and Y within the margin of the top or the bottom edge.
      if (touchCoordinates.X >= topLeft_X && touchCoordinates.X <= topRight_X)
        if (IsCloseToLine(touchCoordinates.Y, topLeft_Y) || IsCloseToLine(touchCoordinates.Y, bottomLeft_Y))
          return true;

      if (touchCoordinates.Y >= topLeft_Y && touchCoordinates.Y <= bottomLeft_Y)
        if (IsCloseToLine(touchCoordinates.X, topLeft_X) || IsCloseToLine(touchCoordinates.X, topRight_X))
          return true;

      // Example: corners (0,0) and (100,60) give the centre (50,30). The margin is checked on each
      // axis separately, so the hit area around the centre is a square, not a circle.
      var middle_X = topLeft_X + (topRight_X - topLeft_X) / 2;
      var middle_Y = bottomLeft_Y + (topLeft_Y - bottomLeft_Y) / 2;
      if (IsCloseToDot(touchCoordinates.X, middle_X) && IsCloseToDot(touchCoordinates.Y, middle_Y))
        return true;

      return false;
    }

    private static bool IsCloseToLine(double pixel1, double pixel2)
    {
      var minPixels = 20d.ToPixels();
      return Math.Abs(pixel2 - pixel1) <= minPixels;
    }

    private static bool IsCloseToDot(double pixel1, double pixel2)
    {
      var minPixels = 20d.ToPixels();
      return Math.Abs(pixel2 - pixel1) <= minPixels;
    }
  }
}
