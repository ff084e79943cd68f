/*
 * A drawing with lines and a settable opacity percent, plus its min and max.
 */
namespace Mobile.Domain.Drawings
{
    public interface IDrawingWithOpacity : IMainThreadDrawingWithLines
    {
        int OpacityPercent { get; set; }

        int MinOpacity { get; }

        int MaxOpacity { get; }
    }
}
