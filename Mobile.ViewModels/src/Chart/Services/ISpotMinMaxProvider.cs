/*
 * Returns the spot price range, or null.
 */
namespace Mobile.ViewModels.Chart.Services
{
    public interface ISpotMinMaxProvider
    {
        MinMax? GetSpotMinMax();
    }
}
