/*
 * Chooses what scale-to-fit keeps in view: the price graph alone, or the price graph together with
 * the position.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public enum ScaleToFitMode
    {
        FitPriceGraph,

        FitPriceGraphAndPosition,
    }
}
