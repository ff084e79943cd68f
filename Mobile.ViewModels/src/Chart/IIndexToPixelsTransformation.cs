/*
 * Maps an integer bar index to a float pixel position.
 */
namespace Mobile.ViewModels.Chart
{
    public interface IIndexToPixelsTransformation
    {
        float GetPixelByIndex(int index);
    }
}
