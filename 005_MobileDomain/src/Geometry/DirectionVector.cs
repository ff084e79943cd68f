using System;

namespace Mobile.Domain.Geometry
{
    public class DirectionVector
    {
    }
}
