/*
 * Defines a clockwise and counterclockwise direction enum and a shared tolerance constant of
 * 0.0001.
 */
namespace Mobile.ViewModels.Chart.Geometry
{
    public enum Direction
    {
        Cw,
        Ccw,
    }

    public static class GeometryConstants
    {
        public const double Epsilon = 0.0001;
    }
}
