/*
 * Ray and line geometry in pixel space, with lines written as A·x + B·y + C = 0 and rays as
 * StartPoint + t·Direction for t ≥ 0. The crossing parameter t comes from substituting the ray
 * into the line equation, so a zero denominator means the ray runs parallel to the line.
 */
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Chart.Geometry
{
    public static class RayMath
    {
        public static PixelCoordinates? CalculateCrossPointWithLine(Ray ray, Line line)
        {
            if (IsLineAndRayParallel(ray, line))
                return null;

            double parameter = CalculateRayCrossPointParameter(ray, line);
            // A negative t means the line is crossed behind the start point, which the ray itself
            // never reaches.
            if (parameter < 0)
                return null;

            var crossPointX = ray.StartPoint.X + ray.Direction.XProjection * parameter;
            var crossPointY = ray.StartPoint.Y + ray.Direction.YProjection * parameter;
            return new PixelCoordinates(crossPointX, crossPointY);
        }
        public static double CalculateDistanceBetweenRayAndPoint(Ray ray, PixelCoordinates point)
        {
            double xProjection = point.X - ray.StartPoint.X;
            double yProjection = point.Y - ray.StartPoint.Y;
            // If the point lies behind the start (negative dot product), the start is the nearest
            // ray point; otherwise the cross product over the direction length gives the
            // perpendicular distance. With start (0,0) and direction (1,0), the point (3,4) gives
            // 4 and the point (-3,4) gives 5.
            if (ray.Direction.XProjection * xProjection + ray.Direction.YProjection * yProjection < 0)
            {
                return Math.Sqrt(xProjection * xProjection + yProjection * yProjection);
            }

            return Math.Abs(ray.Direction.XProjection * yProjection - ray.Direction.YProjection * xProjection) /
                   Math.Sqrt(ray.Direction.XProjection * ray.Direction.XProjection +
                             ray.Direction.YProjection * ray.Direction.YProjection);
        }

        private static bool IsLineAndRayParallel(Ray ray, Line line)
        {
            return line.A * ray.Direction.XProjection + line.B * ray.Direction.YProjection == 0;
        }

        private static double CalculateRayCrossPointParameter(Ray ray, Line line)
        {
            return (-line.A * ray.StartPoint.X - line.B * ray.StartPoint.Y - line.C) /
                   (line.A * ray.Direction.XProjection + line.B * ray.Direction.YProjection);
        }
    }
}
