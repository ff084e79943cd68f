/*
 * Holds UI-thread state for a horizontal line, which carries only a price. The price is nullable,
 * so a line can exist without one.
 */
using Mobile.Domain.Drawings;
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadHorizontalLine
        : UIThreadDrawingBase, IUIThreadHorizontalLine
    {
        public UIThreadHorizontalLine(string drawingId, string originalDrawingId, double? price, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.HorizontalLine, isPrototype)
        {
            Price = price;
        }

        public double? Price { get; set; }
    }
}
