/*
 * Three cases: the default position is inside the visible area, or it is reached from the future
 * or from the past.
 */
namespace Mobile.ViewModels.Chart.Panels
{
    public enum ScrollToDefaultPositionKind
    {
        InsideVisibleArea,
        FromFuture,
        FromPast,
    }
}
