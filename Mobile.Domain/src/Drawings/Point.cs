/*
 * A mutable point with an optional price and date; the parameterless constructor leaves both null.
 */
using System;

namespace Mobile.Domain.Drawings
{
    public sealed class Point : IPoint
    {
        public Point()
        {
        }

        public Point(double? price, DateTime? dateTime)
        {
            Price = price;
            DateTime = dateTime;
        }

        public double? Price { get; set; }
        public DateTime? DateTime { get; set; }
    }
}
