/*
 * Single-pointer scroll recognizer that reports position and delta, raises an event when an extra
 * pointer appears, and ends with Release.
 */
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ISinglePointerScrollGestureRecognizer
    {
        event Action<PixelCoordinates, PixelDelta> Scroll;
        event Action ExtraPointerDetected;

        void Release();
    }
}
