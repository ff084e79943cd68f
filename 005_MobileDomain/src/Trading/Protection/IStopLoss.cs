using System;

namespace Mobile.Domain.Trading.Protection
{
    public interface IStopLoss
    {
    }
}
