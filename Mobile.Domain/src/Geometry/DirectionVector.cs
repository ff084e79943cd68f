using System;

namespace Mobile.Domain.Geometry
{
    /// <summary>
    /// The direction from one screen point to another, as its projections on the two axes.
    /// </summary>
    public readonly struct DirectionVector
    {
        public DirectionVector(PixelCoordinates start, PixelCoordinates end)
        {
            XProjection = end.X - start.X;
            YProjection = end.Y - start.Y;
        }

        public double XProjection { get; }

        public double YProjection { get; }
    }
}
