using System;

namespace Mobile.Domain.TickData
{
    public interface ITickDataInServerFormat
    {
    }
}
