/*
 * Selects whether a shape is stroked, filled, or both filled and stroked.
 */
namespace Mobile.Views.Canvas
{
    public enum FillType
    {
        Stroke,
        Fill,
        FillAndStroke
    }
}
