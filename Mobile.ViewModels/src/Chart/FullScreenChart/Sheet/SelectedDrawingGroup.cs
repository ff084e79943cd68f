/*
 * Enumerates five drawing groups, used to mark which group is selected.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public enum SelectedDrawingGroup
    {
        Lines, PriceAdvisors, Figures, Fibonacci, Icons
    }
}
