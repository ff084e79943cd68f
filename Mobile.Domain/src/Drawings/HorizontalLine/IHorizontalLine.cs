/*
 * A horizontal line with a nullable, settable price and a PriceChanged event.
 */
using System;

namespace Mobile.Domain.Drawings.HorizontalLine
{
    public interface IHorizontalLine : IMainThreadDrawingWithLines
    {
        double? Price { get; set; }

        event Action PriceChanged;
    }
}
