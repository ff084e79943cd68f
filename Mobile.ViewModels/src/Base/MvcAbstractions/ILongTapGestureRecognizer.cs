/*
 * Long-tap recognizer that reports pixel coordinates and has a Release method.
 */
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ILongTapGestureRecognizer
    {
        event Action<PixelCoordinates> LongTap;

        void Release();
    }
}
