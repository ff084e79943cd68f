/*
 * Three chart display sizes: embedded, full screen, and an empty state.
 */
namespace Mobile.ViewModels.Chart
{
    public enum ChartSize
    {
        Embedded,

        FullScreen,

        Empty,
    }
}
