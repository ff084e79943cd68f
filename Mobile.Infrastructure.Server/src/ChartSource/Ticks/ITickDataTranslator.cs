/*
 * Converts tick data in server format into the domain tick data model.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.TickData;

namespace Mobile.Infrastructure.Server.ChartSource.Ticks
{
    public interface ITickDataTranslator
    {
        ITickData ToDomain(ITickDataInServerFormat protoObject);
    }
}
