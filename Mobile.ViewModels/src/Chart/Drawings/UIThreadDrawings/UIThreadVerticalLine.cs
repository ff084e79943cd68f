/*
 * Holds UI-thread state for a vertical line, which carries only a time. The DateTime is nullable,
 * so a line can exist without one.
 */
using Mobile.Domain.Drawings;
using System;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadVerticalLine : UIThreadDrawingBase, IUIThreadVerticalLine
    {
        public UIThreadVerticalLine(string drawingId, string originalDrawingId, DateTime? dateTime, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.VerticalLine, isPrototype)
        {
            DateTime = dateTime;
        }

        public DateTime? DateTime { get; set; }
    }
}
