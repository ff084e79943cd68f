/*
 * An immutable pair of double coordinates, X and Y.
 */
namespace Core.Tools.Chart
{
    public readonly struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }
}
