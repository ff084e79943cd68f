using System;

namespace Mobile.Domain.Copy.Positions
{
    public interface ICopyPositionLoader
    {
    }
}
