using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Geometry
{
    /// <summary>
    /// Infinite line A*x + B*y + C = 0 through two points.
    /// </summary>
    public readonly struct Line
    {
        public Line(PixelCoordinates point1, PixelCoordinates point2)
        {
            A = point2.Y - point1.Y;
            B = point1.X - point2.X;
            C = -(A * point1.X + B * point1.Y);
        }

        public double A { get; }
        public double B { get; }
        public double C { get; }
    }
}
