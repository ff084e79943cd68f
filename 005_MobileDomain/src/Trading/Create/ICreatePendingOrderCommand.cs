using System;

namespace Mobile.Domain.Trading.Create
{
    public interface ICreatePendingOrderCommand
    {
    }
}
