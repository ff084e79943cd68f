/*
 * View whose bounds can be read and whose bound changes raise BoundsChanged.
 */
using Mobile.ViewModels.Chart.Geometry;
using System;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface IViewWithBounds
    {
        Bounds Bounds { get; }

        event Action BoundsChanged;
    }
}
