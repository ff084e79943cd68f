/*
 * Process-wide mutable switch for chart test tools, false until something sets it.
 */
namespace Mobile.ViewModels.Chart
{
    public static class ChartTestTools
    {
        public static bool AreEnabled;
    }
}
