using System;

namespace Mobile.Domain.Geometry
{
    public class PixelCoordinates
    {
    }
}
