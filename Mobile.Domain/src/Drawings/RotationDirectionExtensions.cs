/*
 * Turns the rectangle spanned by two points a quarter turn within its own bounding box. The four
 * corners are listed in order around the box, and each is tagged with whether the start or end
 * point sits on it. Each point then moves to the previous corner in that order for Clockwise, or
 * to the next corner otherwise, so opposite corners become the other diagonal. The inputs are left
 * untouched and new Point objects are returned.
 */
using System;
using System.Linq;

namespace Mobile.Domain.Drawings
{
    public static class RotationDirectionExtensions
    {
        public static (IPoint, IPoint) Rotate(this RotationDirection rotationDirection, IPoint originalStartPoint, IPoint originalEndPoint)
        {
            // leftX and rightX are the earliest and latest dates, and topY and bottomY the lowest
            // and highest prices. For example, start (t1, 10) and end (t2, 20) with t1 < t2 give
            // leftX t1, rightX t2, topY 10 and bottomY 20.
            var leftX = originalStartPoint.DateTime <= originalEndPoint.DateTime
                ? originalStartPoint.DateTime
                : originalEndPoint.DateTime;
            var topY = originalStartPoint.Price <= originalEndPoint.Price
                ? originalStartPoint.Price
                : originalEndPoint.Price;
            var rightX = originalStartPoint.DateTime >= originalEndPoint.DateTime
                ? originalStartPoint.DateTime
                : originalEndPoint.DateTime;
            var bottomY = originalStartPoint.Price >= originalEndPoint.Price
                ? originalStartPoint.Price
                : originalEndPoint.Price;

            // The corners go 0 (left, top), 1 (left, bottom), 2 (right, bottom), 3 (right, top).
            // Item3 marks the start point's corner and Item4 the end point's.
            var points = new[]
            {
                (leftX, topY),
                (leftX, bottomY),
                (rightX, bottomY),
                (rightX, topY)
            }
                .Select(point =>
                    (
                        point.Item1,
                        point.Item2,
                        point.Item1 == originalStartPoint.DateTime && point.Item2 == originalStartPoint.Price,
                        point.Item1 == originalEndPoint.DateTime && point.Item2 == originalEndPoint.Price))
                .ToArray();

            var point0 = points[0];
            var point2 = points[2];
            var point1 = points[1];
            var point3 = points[3];

            // A point that matches no corner, which can happen when only one of the two has a
            // date, is returned as a Point with no price or date.
            var startPoint = (IPoint)new Point();
            var endPoint = (IPoint)new Point();

            // Clockwise maps corner 0 to 3, 1 to 0, 2 to 1 and 3 to 2. For example, start (t1, 10)
            // becomes (t2, 10) and end (t2, 20) becomes (t1, 20).
            if (rotationDirection == RotationDirection.Clockwise)
            {
                if (point0.Item3)
                {
                    // Point takes the price first, then the date.
                    startPoint = new Point(topY, rightX);
                }

                if (point1.Item3)
                {
                    startPoint = new Point(topY, leftX);
                }

                if (point2.Item3)
                {
                    startPoint = new Point(bottomY, leftX);
                }

                if (point3.Item3)
                {
                    startPoint = new Point(bottomY, rightX);
                }



                // When the points share a date or price, several corners coincide and several
                // flags are true. The later checks then overwrite the earlier ones.
                if (point0.Item4)
                {
                    endPoint = new Point(topY, rightX);
                }

                if (point1.Item4)
                {
                    endPoint = new Point(topY, leftX);
                }

                if (point2.Item4)
                {
                    endPoint = new Point(bottomY, leftX);
                }

                if (point3.Item4)
                {
                    endPoint = new Point(bottomY, rightX);
                }
            }
            else
            {
                // The other direction maps corner 0 to 1, 1 to 2, 2 to 3 and 3 to 0. For example,
                // start (t1, 10) becomes (t1, 20) and end (t2, 20) becomes (t2, 10).
                if (point0.Item3)
                {
                    startPoint = new Point(bottomY, leftX);
                }

                if (point1.Item3)
                {
                    startPoint = new Point(bottomY, rightX);
                }

                if (point2.Item3)
                {
                    startPoint = new Point(topY, rightX);
                }

                if (point3.Item3)
                {
                    startPoint = new Point(topY, leftX);
                }



                if (point0.Item4)
                {
                    endPoint = new Point(bottomY, leftX);
                }

                if (point1.Item4)
                {
                    endPoint = new Point(bottomY, rightX);
                }

                if (point2.Item4)
                {
                    endPoint = new Point(topY, rightX);
                }

                if (point3.Item4)
                {
                    endPoint = new Point(topY, leftX);
                }
            }

            return (startPoint, endPoint);
        }
    }
}
