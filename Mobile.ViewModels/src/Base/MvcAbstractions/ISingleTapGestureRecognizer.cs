/*
 * Single-tap recognizer that reports tap coordinates in pixels and has a Release method.
 */
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ISingleTapGestureRecognizer
    {
        event Action<PixelCoordinates> SingleTap;
        void Release();
    }
}
