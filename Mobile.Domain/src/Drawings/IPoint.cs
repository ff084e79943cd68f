/*
 * A drawing anchor with a nullable, settable price and date-time.
 */
using System;

namespace Mobile.Domain.Drawings
{
    public interface IPoint
    {
        double? Price { get; set; }

        DateTime? DateTime { get; set; }
    }
}
