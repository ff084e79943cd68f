using System;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// A tap hits the line when it lies within errorDistanceInPixels of it. The segment's left end
    /// is the one with the smaller X; an extend flag removes the bound on that side.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IIsLineTappedService))]
    public class IsLineTappedService : IIsLineTappedService
    {
        public bool IsTapped(PixelCoordinates coordinates, double errorDistanceInPixels, PixelCoordinates startPixelCoordinates,
                             PixelCoordinates endPixelCoordinates, bool extendInfinitelyToLeft, bool extendInfinitelyToRight)
        {
            var left = startPixelCoordinates;
            var right = endPixelCoordinates;
            if (left.X > right.X)
            {
                (left, right) = (right, left);
            }

            double dx = right.X - left.X;
            double dy = right.Y - left.Y;
            double lengthSquared = dx * dx + dy * dy;

            double parameter = lengthSquared == 0d
                ? 0d
                : ((coordinates.X - left.X) * dx + (coordinates.Y - left.Y) * dy) / lengthSquared;

            if (parameter < 0d && !extendInfinitelyToLeft)
            {
                parameter = 0d;
            }

            if (parameter > 1d && !extendInfinitelyToRight)
            {
                parameter = 1d;
            }

            double nearestX = left.X + parameter * dx;
            double nearestY = left.Y + parameter * dy;
            double distanceX = coordinates.X - nearestX;
            double distanceY = coordinates.Y - nearestY;

            return Math.Sqrt(distanceX * distanceX + distanceY * distanceY) <= errorDistanceInPixels;
        }
    }
}
