using System;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Geometry
{
    public static class LineMath
    {
        /// <summary>
        /// True when the point's distance from the line is below GeometryConstants.Epsilon.
        /// </summary>
        public static bool DoesPointBelongToLine(Line line, PixelCoordinates point)
        {
            double value = line.A * point.X + line.B * point.Y + line.C;
            double norm = Math.Sqrt(line.A * line.A + line.B * line.B);
            if (norm == 0d)
            {
                return Math.Abs(value) < GeometryConstants.Epsilon;
            }

            return Math.Abs(value) / norm < GeometryConstants.Epsilon;
        }

        /// <summary>
        /// Null when the lines are parallel (or the same line).
        /// </summary>
        public static PixelCoordinates? CalculateLinesCrossPoint(Line line1, Line line2)
        {
            double determinant = line1.A * line2.B - line2.A * line1.B;
            if (determinant == 0d)
            {
                return null;
            }

            double x = (line1.B * line2.C - line2.B * line1.C) / determinant;
            double y = (line2.A * line1.C - line1.A * line2.C) / determinant;
            return new PixelCoordinates(x, y);
        }
    }
}
