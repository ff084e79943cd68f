using System;

namespace Mobile.Domain.ChartFrames
{
    public class ChartSourceBase<T>
    {
    }
}
