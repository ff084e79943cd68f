/*
 * Vertical line whose DateTime is a settable nullable System.DateTime.
 */
using System;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadVerticalLine : IUIThreadDrawing
    {
        DateTime? DateTime { get; set; }
    }
}
