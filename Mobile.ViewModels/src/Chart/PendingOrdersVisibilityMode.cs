/*
 * Whether pending orders are shown on the chart: visible or invisible.
 */
namespace Mobile.ViewModels.Chart
{
    public enum PendingOrdersVisibilityMode
    {
        Visible,
        Invisible
    }
}
