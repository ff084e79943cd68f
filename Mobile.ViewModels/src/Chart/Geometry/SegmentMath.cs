/*
 * Vector tests on pixel-space segments: collinearity, same direction, point-on-segment, angle to
 * the X axis, and crossings with a rectangle's edges. Comparisons allow 0.0001 of slack for
 * floating-point error. CalculateCrossPointsWithBounds builds the four rectangle edges, intersects
 * each with the segment through CalculateCrossPoint, and orders the hits by distance from the
 * segment's start.
 */
using Core.Tools.Extensions;
using System;
using System.Linq;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Geometry
{
    public static class SegmentMath
    {
        /// <summary>
        /// Uses only the two direction vectors, never the positions, so in effect it reports
        /// whether the segments are parallel.
        /// </summary>
        public static bool AreSegmentsCollinear(
            ISegment<PixelCoordinates> segment1,
            ISegment<PixelCoordinates> segment2)
        {
            double projection1X = segment1.EndPoint.X - segment1.StartPoint.X;
            double projection2X = segment2.EndPoint.X - segment2.StartPoint.X;
            double projection1Y = segment1.EndPoint.Y - segment1.StartPoint.Y;
            double projection2Y = segment2.EndPoint.Y - segment2.StartPoint.Y;

            //Векторы не лежат на одной оси
            if (projection1X != 0d && projection2X != 0d && projection1Y != 0d && projection2Y != 0d)
                return Math.Abs(projection1X / projection2X - projection1Y / projection2Y) < 0.0001;

            //Оба вектора представляют собой точки(координаты начала и конца совпадают)
            if (projection1X == 0d && projection2X == 0d && projection1Y == 0d && projection2Y == 0d)
                return true;

            // From here at least one projection is zero. The scale comes from a non-zero axis of
            // the second vector, and both axes are checked against it. (2,0) against (4,0) gives
            // 0.5 and passes; (1,2) against (0,5) falls through, gets 0.4 from Y, and fails on X.
            if (projection2X != 0d)
            {
                double coefficient = projection1X / projection2X;
                return Math.Abs(projection1X - coefficient * projection2X) < 0.0001
                       && Math.Abs(projection1Y - coefficient * projection2Y) < 0.0001;
            }

            if (projection2Y != 0d)
            {
                double coefficient = projection1Y / projection2Y;
                return Math.Abs(projection1X - coefficient * projection2X) < 0.0001
                       && Math.Abs(projection1Y - coefficient * projection2Y) < 0.0001;
            }

            // Reached only when the second vector has zero length and the first does not, here and
            // in the next branch. The coefficient is then 0 and both checks pass, so a point-like
            // segment counts as collinear with any other.
            if (projection1X != 0d)
            {
                double coefficient = projection2X / projection1X;
                return Math.Abs(projection2X - coefficient * projection1X) < 0.0001
                       && Math.Abs(projection2Y - coefficient * projection1Y) < 0.0001;
            }

            if (projection1Y != 0d)
            {
                double coefficient = projection2Y / projection1Y;
                return Math.Abs(projection2X - coefficient * projection1X) < 0.0001
                       && Math.Abs(projection2Y - coefficient * projection1Y) < 0.0001;
            }

            return false;
        }

        public static bool AreSameDirection(ISegment<PixelCoordinates> vector1, ISegment<PixelCoordinates> vector2)
        {
            int directionPoints1X = Math.Sign(vector1.EndPoint.X - vector1.StartPoint.X);
            int directionPoints2X = Math.Sign(vector2.EndPoint.X - vector2.StartPoint.X);
            int directionPoints1Y = Math.Sign(vector1.EndPoint.Y - vector1.StartPoint.Y);
            int directionPoints2Y = Math.Sign(vector2.EndPoint.Y - vector2.StartPoint.Y);
            // A zero component is treated as positive so that axis-aligned vectors match on that
            // axis; (3,0) and (5,0) both get Y sign 1.
            directionPoints1X = directionPoints1X == 0 ? 1 : directionPoints1X;
            directionPoints2X = directionPoints2X == 0 ? 1 : directionPoints2X;
            directionPoints1Y = directionPoints1Y == 0 ? 1 : directionPoints1Y;
            directionPoints2Y = directionPoints2Y == 0 ? 1 : directionPoints2Y;

            return directionPoints1X == directionPoints2X && directionPoints1Y == directionPoints2Y &&
                   AreSegmentsCollinear(vector1, vector2);
        }

        /// <summary>
        /// Combines the LineMath line test with the bounding-box test below, so only points on the
        /// finite segment qualify.
        /// </summary>
        public static bool DoesPointBelongToVector(ISegment<PixelCoordinates> segment, PixelCoordinates point)
        {
            return LineMath.DoesPointBelongToLine(new Line(segment.StartPoint, segment.EndPoint), point) &&
                   DoesPointBetweenSegmentStartAndEnd(segment, point);
        }

        public static bool DoesPointBetweenSegmentStartAndEnd(ISegment<PixelCoordinates> segment, PixelCoordinates point)
        {
            // Bounding-box test widened by 0.0001 on each side, so points on a horizontal or
            // vertical segment do not fail on rounding.
            return (point.X >= Math.Min(segment.StartPoint.X, segment.EndPoint.X) - 0.0001) &&
                   (point.X <= Math.Max(segment.StartPoint.X, segment.EndPoint.X) + 0.0001) &&
                   (point.Y >= Math.Min(segment.StartPoint.Y, segment.EndPoint.Y) - 0.0001) &&
                   (point.Y <= Math.Max(segment.StartPoint.Y, segment.EndPoint.Y) + 0.0001);
        }

        public static double CalculateAngelBetweenVectorAndXAxis(ISegment<PixelCoordinates> segment)
        {
            double xProjection = segment.EndPoint.X - segment.StartPoint.X;
            double yProjection = segment.EndPoint.Y - segment.StartPoint.Y;
            // Y is negated before Atan2, giving a range of (-180, 180]: (0,0) to (1,-1) yields 45
            // degrees, and (0,0) to (1,1) yields -45.
            return double.RadiansToDegrees(Math.Atan2(-yProjection, xProjection));
        }

        /// <summary>
        /// Intersects the two infinite lines, then drops any crossing that falls outside either
        /// segment's bounding box.
        /// </summary>
        private static PixelCoordinates? CalculateCrossPoint(ISegment<PixelCoordinates> segment1,
                                                             ISegment<PixelCoordinates> segment2)
        {
            var line1 = new Line(segment1.StartPoint, segment1.EndPoint);
            var line2 = new Line(segment2.StartPoint, segment2.EndPoint);
            PixelCoordinates? crossPoint = LineMath.CalculateLinesCrossPoint(line1, line2);
            if (!crossPoint.HasValue)
                return null;

            if (!DoesPointBetweenSegmentStartAndEnd(segment1, crossPoint.Value) ||
                !DoesPointBetweenSegmentStartAndEnd(segment2, crossPoint.Value))
            {
                return null;
            }

            return crossPoint;
        }

        public static (PixelCoordinates? first, PixelCoordinates? second) CalculateCrossPointsWithBounds(
            ISegment<PixelCoordinates> segment,
            in Bounds bounds)
        {
            var bottomLeft = new PixelCoordinates(bounds.Left, bounds.Bottom);
            var bottomRight = new PixelCoordinates(bounds.Right, bounds.Bottom);
            var topLeft = new PixelCoordinates(bounds.Left, bounds.Top);
            var topRight = new PixelCoordinates(bounds.Right, bounds.Top);
            var boundsSegments = new[]
            {
                new Segment(bottomLeft, topLeft),
                new Segment(topLeft, topRight),
                new Segment(topRight, bottomRight),
                new Segment(bottomRight, bottomLeft)
            };

            // Edges are tried in left, top, right, bottom order; when more than two hits come
            // back, only the first two in that order are ranked.
            PixelCoordinates[] crossPoints = boundsSegments.Select(s => CalculateCrossPoint(segment, s))
                                                           .ExceptNull()
                                                           .ToArray();
            if (crossPoints.Length == 0)
            {
                return (null, null);
            }

            if (crossPoints.Length == 1)
            {
                return (crossPoints[0], null);
            }

            // Ranks the two hits by distance from the segment's start. With Left 0, Right 10, Top
            // 0 and Bottom 10, a segment from (-5,5) to (15,5) hits (0,5) at distance 5 and (10,5)
            // at distance 15, so (0,5) comes first; reversing the segment swaps them.
            double projection1 = CalculateMagnitude(new Segment(crossPoints[0], segment.StartPoint));
            double projection2 = CalculateMagnitude(new Segment(crossPoints[1], segment.StartPoint));
            (PixelCoordinates crossPoint1, PixelCoordinates crossPoint2) = projection1 < projection2
                                                                               ? (crossPoints[0], crossPoints[1])
                                                                               : (crossPoints[1], crossPoints[0]);
            return (crossPoint1, crossPoint2);
        }

        private static double CalculateMagnitude(ISegment<PixelCoordinates> segment)
        {
            double xProjection = segment.EndPoint.X - segment.StartPoint.X;
            double yProjection = segment.EndPoint.Y - segment.StartPoint.Y;
            return Math.Sqrt(Math.Pow(xProjection, 2d) + Math.Pow(yProjection, 2d));
        }
    }
}
