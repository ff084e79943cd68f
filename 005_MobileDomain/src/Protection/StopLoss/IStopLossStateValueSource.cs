using System;

namespace Mobile.Domain.Protection.StopLoss
{
    public interface IStopLossStateValueSource
    {
    }
}
