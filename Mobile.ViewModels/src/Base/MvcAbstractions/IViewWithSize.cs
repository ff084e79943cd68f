/*
 * View exposing integer width and height, with an event raised when its size changes.
 */
using System;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface IViewWithSize : IView
    {
        int Width { get; }
        int Height { get; }

        event Action SizeChanged;
    }
}
