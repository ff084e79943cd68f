using System;

namespace Mobile.Domain.Geometry
{
    /// <summary>
    /// A shift on the screen, in pixels.
    /// </summary>
    public readonly struct PixelDelta
    {
        public PixelDelta(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public double Magnitude => Math.Sqrt(X * X + Y * Y);
    }
}
