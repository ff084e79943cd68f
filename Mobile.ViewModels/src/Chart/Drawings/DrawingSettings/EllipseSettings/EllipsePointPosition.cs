/*
 * Four ellipse point positions, implicitly valued 0 to 3 in declaration order.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings
{
    public enum EllipsePointPosition
    {
        Left,
        Top,
        Right,
        Bottom
    }
}
