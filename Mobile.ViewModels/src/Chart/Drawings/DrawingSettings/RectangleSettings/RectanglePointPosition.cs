/*
 * Four rectangle corners, implicitly valued 0 to 3 in declaration order.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
    public enum RectanglePointPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
