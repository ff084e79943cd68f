
/*
 * Decides whether the viewport may move to a given X coordinate.
 */
namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    public static class ViewPortExtensions
    {
        public static bool IsMovingToXCoordinateAllowed(this IViewPort viewPort, ChartXCoordinate xCoordinate)
        {
            // Beyond the scroll limit, only moves toward smaller indices are allowed.
            if (xCoordinate.Index > viewPort.MaxEndXIndexToScrollTo)
                return xCoordinate.Index < viewPort.XCoordinate.Index;

            return true;
        }
    }
}
