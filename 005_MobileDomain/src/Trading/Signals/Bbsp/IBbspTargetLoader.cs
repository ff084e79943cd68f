using System;

namespace Mobile.Domain.Trading.Signals.Bbsp
{
    public interface IBbspTargetLoader
    {
    }
}
