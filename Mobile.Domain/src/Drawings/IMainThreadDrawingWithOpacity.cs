/*
 * A drawing with a settable opacity percent, its min and its max, but without the line members of
 * IDrawingWithOpacity.
 */
namespace Mobile.Domain.Drawings
{
    public interface IMainThreadDrawingWithOpacity : IMainThreadDrawing
    {
        int OpacityPercent { get; set; }

        int MinOpacity { get; }

        int MaxOpacity { get; }
    }
}
