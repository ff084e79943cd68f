/*
 * Computes the visible price range for an X coordinate and maximum visible index.
 */
namespace Mobile.ViewModels.Chart.Services
{
    public interface IPriceGraphVisibleMinMaxProvider
    {
        MinMax? Calculate(ChartXCoordinate xCoordinate, int maxVisibleIndex);
    }
}
