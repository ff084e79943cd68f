/*
 * Builds a Y transformation from an optional range, a height and top and bottom offsets.
 */
namespace Mobile.ViewModels.Chart.Services
{
    public interface IYTransformationCalculationService
    {
        IYTransformation Calculate(MinMax? minMax, double heightInPixels, double topOffset, double bottomOffset);
    }
}
