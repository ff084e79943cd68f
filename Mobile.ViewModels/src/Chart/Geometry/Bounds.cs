/*
 * Immutable rectangle that can only be built through two factories: one from corner coordinates,
 * one from origin plus size. Callers must pass minimum before maximum, because nothing reorders
 * the edges and swapped values give a negative Width or Height.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Geometry
{
    /// <summary>
    /// Screen rectangle in pixels; Y grows downwards, so Top &lt;= Bottom.
    /// </summary>
    public readonly struct Bounds
    {
        private Bounds(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }

        public double Width => Right - Left;
        public double Height => Bottom - Top;

        public static Bounds CreateByRectCoordinates(double minX, double minY, double maxX, double maxY)
        {
            return new Bounds(minX, minY, maxX, maxY);
        }

        public static Bounds CreateByCoordinateAndSize(double x, double y, double width, double height)
        {
            return new Bounds(x, y, x + width, y + height);
        }

        public Bounds Inflate(double delta)
        {
            // A negative delta shrinks the box. For example, bounds 10 wide inflated by -6 end
            // with Left at 6 and Right at 4, and then contain no point.
            return new Bounds(Left - delta, Top - delta, Right + delta, Bottom + delta);
        }

        public bool Contains(double x, double y)
        {
            // Edges count as inside, so a point lying exactly on Right or Bottom is contained.
            return x >= Left && x <= Right && y >= Top && y <= Bottom;
        }

        public bool Contains(PixelCoordinates pixelCoordinates, double tolerance)
        {
            return Inflate(tolerance).Contains(pixelCoordinates.X, pixelCoordinates.Y);
        }
    }
}
