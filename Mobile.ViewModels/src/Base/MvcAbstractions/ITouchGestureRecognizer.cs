/*
 * Touch recognizer raising down, up and cancelled events with pixel coordinates, plus a Release
 * method.
 */
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ITouchGestureRecognizer
    {
        event Action<PixelCoordinates> TouchDown;
        event Action<PixelCoordinates> TouchUp;
        event Action<PixelCoordinates> TouchCancelled;

        void Release();
    }
}
