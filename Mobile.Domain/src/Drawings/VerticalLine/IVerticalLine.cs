/*
 * A vertical line with a nullable, settable date-time.
 */
using System;

namespace Mobile.Domain.Drawings.VerticalLine
{
    public interface IVerticalLine : IMainThreadDrawingWithLines
    {
        DateTime? DateTime { get; set; }
    }
}
