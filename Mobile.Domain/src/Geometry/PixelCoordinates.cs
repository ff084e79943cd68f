/*
 * Immutable screen point in pixels with arithmetic operators. Adding a PixelDelta moves the point,
 * and subtracting two points gives the PixelDelta between them.
 */
using System;

namespace Mobile.Domain.Geometry
{
    /// <summary>
    /// A point on the screen, in pixels.
    /// </summary>
    public readonly struct PixelCoordinates
    {
        public PixelCoordinates(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public static PixelCoordinates operator +(PixelCoordinates coordinates, PixelDelta delta)
        {
            return new PixelCoordinates(coordinates.X + delta.X, coordinates.Y + delta.Y);
        }

        /// <summary>
        /// Adds the components. Followed by / this averages points: ((0,0)+(10,4))/2 gives (5,2).
        /// </summary>
        public static PixelCoordinates operator +(PixelCoordinates first, PixelCoordinates second)
        {
            return new PixelCoordinates(first.X + second.X, first.Y + second.Y);
        }

        /// <summary>
        /// A divisor of 0 gives infinite or NaN components rather than an exception, because the
        /// values are doubles.
        /// </summary>
        public static PixelCoordinates operator /(PixelCoordinates coordinates, double divisor)
        {
            return new PixelCoordinates(coordinates.X / divisor, coordinates.Y / divisor);
        }

        /// <summary>
        /// Order matters: end minus start, so (5,2)-(1,1) is a delta of (4,1).
        /// </summary>
        public static PixelDelta operator -(PixelCoordinates end, PixelCoordinates start)
        {
            return new PixelDelta(end.X - start.X, end.Y - start.Y);
        }

        public override string ToString()
        {
            return $"({X}, {Y})";
        }
    }
}
