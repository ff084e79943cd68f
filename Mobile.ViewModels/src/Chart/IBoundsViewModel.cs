/*
 * Gives a view model a Bounds value that can be read or assigned.
 */
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart
{
    public interface IBoundsViewModel
    {
        Bounds Bounds { get; set; }
    }
}
