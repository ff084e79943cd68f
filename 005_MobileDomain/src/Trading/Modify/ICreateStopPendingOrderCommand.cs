using System;

namespace Mobile.Domain.Trading.Modify
{
    public interface ICreateStopPendingOrderCommand
    {
    }
}
