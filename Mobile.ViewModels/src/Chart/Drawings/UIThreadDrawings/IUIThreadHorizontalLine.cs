/*
 * Horizontal line whose Price is a settable nullable double, so it can hold null.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadHorizontalLine : IUIThreadDrawing
    {
        double? Price { get; set; }
    }
}
